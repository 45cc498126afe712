/*
 * Dodge buff that scales the target's DodgeValue by a fraction of itself and lasts a set number of
 * the target team's turns. Init applies the increase and publishes the turn count to the UI.
 * Post-buff events from either team count down only during the goal's turn. The buff is
 * force-removed at zero, and OnRemove subtracts exactly the amount that was added.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_AddDodge1 : Buff
{
    /// <summary>
    /// Turns left, starting from buffData.roundLimit. It is decremented once per turn of the goal's
    /// team.
    /// </summary>
    int roundRemain;
    /// <summary>
    /// Stores the absolute amount added, so OnRemove can undo the same number even if DodgeValue
    /// changes later.
    /// </summary>
    private float dodgeChange;
    
    protected override void OnEnable()
    {
        base.OnEnable();
        XJEventManager.Instance.AddListener("Enemy_DealPostBuff", OnDealPostBuff);
        XJEventManager.Instance.AddListener("Player_DealPostBuff", OnDealPostBuff);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        XJEventManager.Instance.RemoveListener("Enemy_DealPostBuff", OnDealPostBuff);
        XJEventManager.Instance.RemoveListener("Player_DealPostBuff", OnDealPostBuff);
    }

    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
        roundRemain = buffData.roundLimit;
        if (character_goal is PlayerDog)
        {
            // The bonus is relative to the current value: DodgeValue 0.2 with value 0.5 gives a
            // change of 0.1, raising it to 0.3.
            dodgeChange = ((PlayerDog)character_goal).DodgeValue * buffData.value;
            ((PlayerDog)character_goal).DodgeValue += dodgeChange;

        }
        if(character_goal is EnemyDog)
        {
            dodgeChange = ((EnemyDog)character_goal).DodgeValue * buffData.value;
            ((EnemyDog)character_goal).DodgeValue += dodgeChange;
        }
            
        Messenger.Broadcast<BaseCharacter, Buff, int>("UI_RefreshRoundRemain", character_goal, this, roundRemain);
        
        // A tone of "-1" means play no sound.
        if (!buffData.tone.Equals("-1"))
        {
            StartCoroutine(PlayTone(buffData.toneDelay));
        }
    }

    private IEnumerator PlayTone(float toneDelay)
    {
        yield return (Yielders.GetWaitForSeconds(toneDelay));
        AudioManager.Instance.PlayTone(buffData.tone);
    }

    public override void OnOverlayAdd()
    {
        // Stacking only restarts the turn count. The dodge bonus is not applied a second time.
        roundRemain = buffData.roundLimit;
        
        if (!buffData.tone.Equals("-1"))
        {
            StartCoroutine(PlayTone(buffData.toneDelay));
        }
    }

    void OnDealPostBuff(object sender, System.EventArgs e)
    {
        // Both team events reach here, so this check limits counting to the goal's own turns. With
        // roundLimit 3, removal happens on the third such turn.
        if (DataInterface.Instance.CurrentTurn == character_goal.TeamType)
        {
            roundRemain--;

            // Only an exact match with zero ends the buff.
            if (roundRemain == 0)
            {
                BuffSystem.Instance.ForceRemoveBuff(BuffType.Buff_AddDodge1, character_goal);
                Messenger.Broadcast<BaseCharacter, Buff>("UI_RemoveBuff", character_goal, this);
                return;
            }
            else
            {
                Messenger.Broadcast<BaseCharacter, Buff, int>("UI_RefreshRoundRemain", character_goal, this,
                    roundRemain);
            }
            
            if (!buffData.tone.Equals("-1"))
            {
                StartCoroutine(PlayTone(buffData.toneDelay));
            }
        }
    }

    public override void OnRemove()
    {
        if(character_goal is PlayerDog)
        {
            ((PlayerDog)character_goal).DodgeValue -= dodgeChange;
        }

        if(character_goal is EnemyDog)
        {
            ((EnemyDog)character_goal).DodgeValue -= dodgeChange;
        }
    }
}
