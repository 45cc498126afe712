/*
 * Behavior Designer action that caches DataInterface's enemy dog on wake and returns Running on
 * every update, so it never completes by itself.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;
using ZendaRa;

using BehaviorDesigner.Runtime.Tasks;

public class AI_Enemy_Move : Action
{
    private EnemyDog enemyDog;

    public override void OnAwake()
    {
        base.OnAwake();
        enemyDog = DataInterface.Instance.EnemyDog;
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
