/*
 * Ties the stage-selection screen to its view resource path.
 */
using ZendaRa;
using UnityEngine;

public class StageChooseContext : BaseContext
{
    public StageChooseContext() : base(new UIType("View/HomeScene/StageChooseView")) 
    {
    }
}
