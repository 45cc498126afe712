/*
 * Behavior Designer action that caches DataInterface's player dog on wake and returns Running on
 * every update, so it never completes by itself.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;
using ZendaRa;

using BehaviorDesigner.Runtime.Tasks;

public class AI_Player_Move : Action
{
    private PlayerDog playerDog;

    public override void OnAwake()
    {
        base.OnAwake();
        playerDog = DataInterface.Instance.PlayerDog;
    }

    public override void OnStart()
    {
        base.OnStart();
    }

    public override TaskStatus OnUpdate()
    {
        
        return TaskStatus.Running;
    }
}
