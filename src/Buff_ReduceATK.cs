/*
 * Lowers the goal's attack by a fraction for a number of its team's turns and restores it when the
 * buff goes. Init saves the current AttackValue before scaling it down. OnDealPostBuff counts
 * post-buff events on the goal's team's turn and asks BuffSystem to force removal at zero.
 * OnRemove writes the saved value back. OnOverlayAdd resets only the countdown and leaves attack
 * as it is.
 */
using System.Collections;
using System.Collections.Generic;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_ReduceATK : Buff
{
    private int roundRemain;
    //生物原始攻击力
    private int normalAttack;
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
        normalAttack = character_goal.AttackValue;//记录原始攻击力
        // Scales by 1 − value and truncates: attack 50 with value 0.2 becomes 40, and 25 with
        // value 0.3 becomes 17.
        character_goal.AttackValue = (int)(character_goal.AttackValue * (1 - buffData.value));
        if (!buffData.tone.Equals("-1"))
            StartCoroutine(PlayTone(buffData.toneDelay));
    }

    IEnumerator PlayTone(float toneDelay)
    {
        yield return Yielders.GetWaitForSeconds(toneDelay);
        AudioManager.Instance.PlayTone(buffData.tone);
    }

    public override void OnOverlayAdd()
    {
        roundRemain = buffData.roundLimit;
        if (!buffData.tone.Equals("-1"))
            StartCoroutine(PlayTone(buffData.toneDelay));
    }

    void OnDealPostBuff(object sender, System.EventArgs e)
    {
        // Only events on the goal's team's turn count a round; the other team's events are
        // ignored.
        if (DataInterface.Instance.CurrentTurn == character_goal.TeamType)
        {
            roundRemain--;
            if (roundRemain == 0)
            {
                BuffSystem.Instance.ForceRemoveBuff(BuffType.Buff_ReduceATK, character_goal);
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
        // Writes back the figure saved in Init, so this also replaces any other change made to
        // AttackValue while the buff was on.
        character_goal.AttackValue = normalAttack;//buff结束，恢复生物原始攻击力
    }
}
