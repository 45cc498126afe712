/*
 * Behavior-tree AI for a dog: Init runs the base setup, finds the BehaviorTree on the same
 * GameObject, then enables it after a one-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using ZendaRa.StrategyGameKit;
using UnityEngine;
using ZendaRa;


public class AI_Dog : BaseAI
{
    private BehaviorTree behaviorTree;
    public override void Init(BaseCharacter character)
    {
        base.Init(character);
        behaviorTree = GetComponent<BehaviorTree>();
        StartCoroutine(StartAI());
    }
    private IEnumerator StartAI()
    {
        
        yield return Yielders.GetWaitForSeconds(1f);
        behaviorTree.EnableBehavior();
    }

}
