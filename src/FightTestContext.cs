/*
 * Context whose UIType is the "View/FightScene/FightViewTest" view; FightSceneManager pushes it.
 */
using UnityEngine;
using ZendaRa;

public class FightTestContext : BaseContext
{       
	public FightTestContext():base(new UIType("View/FightScene/FightViewTest"))
	{
	}
}
