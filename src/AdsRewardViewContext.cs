/*
 * Context for the ads reward view, identified only by its UI resource path.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class AdsRewardViewContext : BaseContext
{

    public AdsRewardViewContext() : base(new UIType("View/HomeScene/AdsRewardView"))
    {

    }
}
