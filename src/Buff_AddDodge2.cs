/*
 * Same dodge scaling and turn countdown as the first dodge buff, but registered under
 * BuffType.Buff_AddDodge2, so the two can coexist on one character. DodgeValue grows by value
 * times its current amount. Each post-buff event during the goal team's turn lowers the count, and
 * reaching zero force-removes the buff and tells the UI. OnRemove takes back the stored amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_AddDodge2 : Buff
{
    /// <summary>
    /// Turns left. It is reset from roundLimit on Init and whenever the buff is stacked.
    /// </summary>
    int roundRemain;
    /// <summary>
    /// Absolute amount added to DodgeValue, subtracted again in OnRemove.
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
            // For example, DodgeValue 0.4 with value 0.25 adds 0.1.
            dodgeChange = ((PlayerDog)character_goal).DodgeValue * buffData.value;
            ((PlayerDog)character_goal).DodgeValue += dodgeChange;

        }
        if(character_goal is EnemyDog)
        {
            dodgeChange = ((EnemyDog)character_goal).DodgeValue * buffData.value;
            ((EnemyDog)character_goal).DodgeValue += dodgeChange;
        }
        Messenger.Broadcast<BaseCharacter, Buff, int>("UI_RefreshRoundRemain", character_goal, this, roundRemain);
        // The string "-1" disables the tone.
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
        // Refreshes the duration only; the dodge change is left as it is.
        roundRemain = buffData.roundLimit;
        if (!buffData.tone.Equals("-1"))
        {
            StartCoroutine(PlayTone(buffData.toneDelay));
        }
    }

    void OnDealPostBuff(object sender, System.EventArgs e)
    {
        // Ignores the opposing team's post-buff events.
        if (DataInterface.Instance.CurrentTurn == character_goal.TeamType)
        {
            roundRemain--;

            if (roundRemain == 0)
            {
                // Removal goes through BuffSystem by type, which leads to OnRemove restoring
                // DodgeValue.
                BuffSystem.Instance.ForceRemoveBuff(BuffType.Buff_AddDodge2, character_goal);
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
