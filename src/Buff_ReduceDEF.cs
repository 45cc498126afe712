/*
 * Cuts the goal's defence by a fraction until a set number of its team's post-buff events have
 * passed, then puts it back. Init saves the defence before lowering it. OnRemove restores that
 * saved figure, and BuffSystem triggers the removal from the countdown in OnDealPostBuff. Sound
 * plays on Init, on reapplication and on each tick that leaves the buff on.
 */
using System.Collections;
using System.Collections.Generic;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_ReduceDEF : Buff
{
    private int roundRemain;
    private int normalDefence;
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
        normalDefence = character_goal.DefenceValue;
        // Defence 30 with value 0.5 becomes 15; the int cast drops any fraction.
        character_goal.DefenceValue = (int)(character_goal.DefenceValue * (1 - buffData.value));
        if (!buffData.tone.Equals("-1"))
            StartCoroutine(PlayTone(buffData.toneDelay));
    }

    public override void OnOverlayAdd()
    {
        // Reapplying restarts the countdown without lowering defence a second time.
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
            // With roundLimit 2, the first own-team event sends count 1 to the UI and the second
            // reaches 0 and removes the buff.
            if (roundRemain == 0)
            {
                BuffSystem.Instance.ForceRemoveBuff(BuffType.Buff_ReduceDEF, character_goal);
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

    public override void OnRemove()
    {
        character_goal.DefenceValue = normalDefence;
    }
}
