/*
 * Heals the goal character once per turn of its own team, for a limited number of turns. OnEnable
 * and OnDisable tie OnDealForeBuff to both teams' fore-buff events. Init and OnOverlayAdd set the
 * round counter to buffData.roundLimit. Each tick heals the goal, plays a particle effect and
 * counts down, then either asks BuffSystem to remove the buff or sends the new count to the UI. A
 * tone of "-1" plays no sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;
public class Buff_Recover : Buff
{
    /// <summary>
    /// Turns left; Init and OnOverlayAdd set it back to roundLimit.
    /// </summary>
    private int roundRemain;
    private Renderer[] renderer;
    protected override void OnEnable()
    {
        base.OnEnable();
        Singleton<XJEventManager>.Instance.AddListener("Enemy_DealForeBuff", OnDealForeBuff);
        Singleton<XJEventManager>.Instance.AddListener("Player_DealForeBuff", OnDealForeBuff);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        Singleton<XJEventManager>.Instance.RemoveListener("Enemy_DealForeBuff", OnDealForeBuff);
        Singleton<XJEventManager>.Instance.RemoveListener("Player_DealForeBuff", OnDealForeBuff);
    }

    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
        roundRemain = buffData.roundLimit;
        Messenger.Broadcast("UI_RefreshRoundRemain", character_goal, (Buff)this, roundRemain);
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
        // Reapplying only restarts the countdown; the heal per turn stays the same.
        roundRemain = buffData.roundLimit;
        if (!buffData.tone.Equals("-1"))
            StartCoroutine(PlayTone(buffData.toneDelay));
    }

    void OnDealForeBuff(object sender, System.EventArgs e)
    {
        // Both teams' events reach this handler, so this check limits ticks to turns of the goal's
        // own team.
        if (DataInterface.Instance.CurrentTurn == character_goal.TeamType)
        {
            // The heal is MaxBlood times value, truncated to int: MaxBlood 200 with value 0.05
            // adds 10. It comes before the countdown, so roundLimit 3 gives three heals.
            character_goal.SetBlood(character_goal.Blood + (int)(character_goal.MaxBlood * buffData.value), true);
            //粒子显示
            GameObject effect = Singleton<ParticleManager>.Instance.PlayEffectWithRotation(buffData.EffectName, character_goal.PointController.GetPoint("BuffPoint").position
                , character_goal.transform.rotation, character_goal.transform, 1, false, -1f);
            // The renderers are looked up and moved to the Character_Up sorting layer only on the
            // first tick; later ticks skip this block.
            if (renderer == null)
            {
                renderer = effect.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renderer.Length; i++)
                {
                    renderer[i].sortingLayerName = "Character_Up";
                }
            }
            // Shifts the effect by EffectOffset in x and y and keeps its z.
            effect.transform.position = new Vector3(effect.transform.position.x + buffData.EffectOffset.x, effect.transform.position.y + buffData.EffectOffset.y, effect.transform.position.z);
            roundRemain--;
            // Removal needs the counter to equal 0 exactly, so a roundLimit of 0 or less goes past
            // it without removal.
            if (roundRemain == 0)
            {
                BuffSystem.Instance.ForceRemoveBuff(BuffType.Buff_Recover, character_goal);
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
}
