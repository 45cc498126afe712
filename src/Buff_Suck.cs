/*
 * Heals the goal by a share of each damage figure its AttackDamageEvent reports, for a number of
 * its team's turns. Init hooks OnAttackDamageEvent when the goal is a PlayerDog or EnemyDog, and
 * OnRemove unhooks it. OnDealPostBuff counts the goal's team's post-buff events and asks
 * BuffSystem to remove the buff at zero. The healing itself happens at once on each event, not on
 * the tick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

/// <summary>
/// 吸血Buff  buffData.value为百分比值
/// </summary>
public class Buff_Suck : Buff
{
    private int roundRemain;

    protected override void OnEnable()
    {
        base.OnEnable();
        Singleton<XJEventManager>.Instance.AddListener("Enemy_DealPostBuff", OnDealPostBuff);
        Singleton<XJEventManager>.Instance.AddListener("Player_DealPostBuff", OnDealPostBuff);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        Singleton<XJEventManager>.Instance.RemoveListener("Enemy_DealPostBuff", OnDealPostBuff);
        Singleton<XJEventManager>.Instance.RemoveListener("Player_DealPostBuff", OnDealPostBuff);
    }

    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);

        if (character_goal is PlayerDog)
            ((PlayerDog)character_goal).AttackDamageEvent += OnAttackDamageEvent;

        if (character_goal is EnemyDog)
            ((EnemyDog)character_goal).AttackDamageEvent += OnAttackDamageEvent;
        roundRemain = buffData.roundLimit;
        Messenger.Broadcast("UI_RefreshRoundRemain", character_goal, (Buff)this, roundRemain);
        if (!buffData.tone.Equals("-1"))
            StartCoroutine(PlayTone(buffData.toneDelay));
    }

    public override void OnOverlayAdd()
    {
        // Reapplying only resets the countdown; the handler is already hooked, so no second hook
        // is added.
        roundRemain = buffData.roundLimit;
        if (!buffData.tone.Equals("-1"))
            StartCoroutine(PlayTone(buffData.toneDelay));
    }

    void OnDealPostBuff(object sender, System.EventArgs e)
    {
        // Events on the other team's turn are ignored, as in the other countdown buffs.
        if (DataInterface.Instance.CurrentTurn == character_goal.TeamType)
        {
            roundRemain--;
            if (roundRemain == 0)
            {
                BuffSystem.Instance.ForceRemoveBuff(BuffType.Buff_Suck, character_goal);
                Messenger.Broadcast("UI_RemoveBuff", character_goal, (Buff)this);
            }
            else
            {
                Messenger.Broadcast("UI_RefreshRoundRemain", character_goal, (Buff)this, roundRemain);
                if (!buffData.tone.Equals("-1"))
                    StartCoroutine(PlayTone(buffData.toneDelay));
            }
        }
    }

    IEnumerator PlayTone(float toneDelay)
    {
        yield return Yielders.GetWaitForSeconds(toneDelay);
        AudioManager.Instance.PlayTone(buffData.tone);
    }

    public override void OnRemove()
    {
        if (character_goal is PlayerDog)
            ((PlayerDog)character_goal).AttackDamageEvent -= OnAttackDamageEvent;

        if (character_goal is EnemyDog)
            ((EnemyDog)character_goal).AttackDamageEvent -= OnAttackDamageEvent;
    }

    void OnAttackDamageEvent(object sender, int damage)
    {
        // Takes the absolute value before truncating, so a negative damage figure still heals:
        // damage 40 with value 0.1 adds 4, and damage 15 adds 1.
        character_goal.SetBlood(character_goal.Blood + (int)Mathf.Abs(damage * buffData.value), true);
    }

}
