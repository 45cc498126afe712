/*
 * Keeps a round counter and ends itself through BuffSystem when the counter runs out. OnEnable and
 * OnDisable tie OnDealPostBuff to both teams' post-buff events. Init and OnOverlayAdd set the
 * counter to roundLimit and play the tone unless it is "-1". Each tick on the goal's team's turn
 * sends the UI either the new count or, at zero, a removal notice. Init itself sends no count.
 */
using System.Collections;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

/// <summary>
/// Changes no stats; the dogs read its icon (thorns, "1008"). It goes after buffData.roundLimit
/// post-buff events of the goal's team.
/// </summary>
public class Buff_SuperArmor : Buff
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
        roundRemain = buffData.roundLimit;
        if (!buffData.tone.Equals("-1"))
            StartCoroutine(PlayTone(buffData.toneDelay));
    }

    public override void OnOverlayAdd()
    {
        // Reapplying restarts the full duration: with roundLimit 3 and one tick gone, the counter
        // goes from 2 back to 3.
        roundRemain = buffData.roundLimit;
        if (!buffData.tone.Equals("-1"))
            StartCoroutine(PlayTone(buffData.toneDelay));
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
            roundRemain--;
            if (roundRemain == 0)
            {
                BuffSystem.Instance.ForceRemoveBuff(BuffType.Buff_SuperArmor, character_goal);
                Messenger.Broadcast("UI_RemoveBuff", character_goal, (Buff)this);
            }
            else
            {
                // Ticks play no sound here; the tone plays only on Init and OnOverlayAdd.
                Messenger.Broadcast("UI_RefreshRoundRemain", character_goal, (Buff)this, roundRemain);
            }
        }
    }

    /// <summary>
    /// Empty because the buff sets no character values that need restoring.
    /// </summary>
    public override void OnRemove()
    {
    }
}
