/*
 * For a number of the goal's team turns, stores a share of each damage figure that the goal's
 * AttackDamageEvent reports and subtracts it from the goal's own Blood on the next post-buff tick.
 * Init hooks the handler when the goal is a PlayerDog or EnemyDog, and OnDestroy unhooks it.
 * reflectDamageValue carries the share from the event to the tick. The tone plays only on ticks
 * that leave the buff on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;
public class Buff_ReflectDamage : Buff
{
    private int roundRemain;
    private int reflectDamageValue;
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
    /// <summary>
    /// Unhooking happens when the component is destroyed; this class has no OnRemove override.
    /// </summary>
    void OnDestroy()
    {
        if (character_goal is PlayerDog)
            ((PlayerDog)character_goal).AttackDamageEvent -= OnAttackDamageEvent;
        if (character_goal is EnemyDog)
            ((EnemyDog)character_goal).AttackDamageEvent -= OnAttackDamageEvent;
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
    }

    public override void OnOverlayAdd()
    {
        roundRemain = buffData.roundLimit;
    }
    void OnAttackDamageEvent(object sender, int damage)
    {
        // Overwrites rather than adds, so only the last damage before a tick counts: damage 40
        // with value 0.25 stores 10.
        reflectDamageValue = (int)(damage * buffData.value);
    }

    IEnumerator PlayTone(float toneDelay)
    {
        yield return Yielders.GetWaitForSeconds(toneDelay);
        AudioManager.Instance.PlayTone(buffData.tone);
    }
    void OnDealPostBuff(object sender, System.EventArgs e)
    {
        if (DataInterface.Instance.CurrentTurn == character_goal.TeamType)
        {
            // Subtracts the stored share from the goal itself; if no damage was reported since the
            // last clear, the share is 0 and Blood does not change.
            character_goal.SetBlood(character_goal.Blood - reflectDamageValue, true);
            roundRemain--;
            if (roundRemain == 0)
            {
                BuffSystem.Instance.ForceRemoveBuff(BuffType.Buff_ReflectDamage, character_goal);
                Messenger.Broadcast("UI_RemoveBuff", character_goal, (Buff)this);
            }
            else
            {
                Messenger.Broadcast("UI_RefreshRoundRemain", character_goal, (Buff)this, roundRemain);
                if (!buffData.tone.Equals("-1"))
                    StartCoroutine(PlayTone(buffData.toneDelay));
                // The share is cleared only here, after a tick that leaves the buff on.
                reflectDamageValue = 0;
            }
        }
    }
}
