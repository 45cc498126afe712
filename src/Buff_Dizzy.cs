/*
 * Stun buff that makes the target's team skip its turn for a set number of that team's turns. Init
 * shows the floating stun text on the target's side of the screen and plays an optional tone. Each
 * fore-buff event during the target team's turn advances the fight to the next character, plays
 * the effect and counts down. At zero the buff is force-removed and the UI is told.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_Dizzy : Buff
{
    /// <summary>
    /// Turns still to skip.
    /// </summary>
    int roundRemain;
    
    protected override void OnEnable()
    {
        base.OnEnable();
        XJEventManager.Instance.AddListener("Enemy_DealForeBuff", OnDealForeBuff);
        XJEventManager.Instance.AddListener("Player_DealForeBuff", OnDealForeBuff);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        XJEventManager.Instance.RemoveListener("Enemy_DealForeBuff", OnDealForeBuff);
        XJEventManager.Instance.RemoveListener("Player_DealForeBuff", OnDealForeBuff);
    }

    /// <summary>
    /// Renderer array from the first spawned effect, reused afterwards.
    /// </summary>
    private Renderer[] renderer;
    
    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
        roundRemain = buffData.roundLimit;
        
        Messenger.Broadcast<BaseCharacter, Buff, int>("UI_RefreshRoundRemain", character_goal, this, roundRemain);
        
        // Player text is placed a quarter of the screen width to the left of centre and enemy text
        // a quarter to the right, both 0.2 of the screen height up.
        if (character_goal.TeamType == TeamType.Player)
        {
            FightViewTest.Instance.ShowFightText(LTLocalization.GetText("258"), 120, new Color(0.9f, 1, 0.25f), new Vector3(-Camera.main.pixelWidth * 0.25f, Camera.main.pixelHeight * 0.2f, 0), 2, "113");
        }

        if (character_goal.TeamType == TeamType.Enemy)
        {
            FightViewTest.Instance.ShowFightText(LTLocalization.GetText("258"), 120, new Color(0.9f, 1, 0.25f), new Vector3(Camera.main.pixelWidth * 0.25f, Camera.main.pixelHeight * 0.2f, 0), 2, "113");
        }

        if (!buffData.tone.Equals("-1"))
        {
            StartCoroutine(PlayTone(buffData.toneDelay));
        }
    }
    
    public override void OnOverlayAdd()
    {
        // Unlike the other turn buffs, stacking here plays no tone.
        roundRemain = buffData.roundLimit;
    }

    private IEnumerator PlayTone(float toneDelay)
    {
        yield return (Yielders.GetWaitForSeconds(toneDelay));
        AudioManager.Instance.PlayTone(buffData.tone);
    }

    void OnDealForeBuff(object sender, System.EventArgs e)
    {
        if (DataInterface.Instance.CurrentTurn == character_goal.TeamType)
        {
            // The turn is handed on before the effect plays, which is how the stun skips the
            // target. With roundLimit 2, two turns are skipped.
            FightSceneManager.Instance.TurnToNextCharacter();

            var effect = ParticleManager.Instance.PlayEffectWithRotation(buffData.EffectName,
                character_goal.PointController.GetPoint("BuffPoint").position, character_goal.transform.rotation, character_goal.transform);

            if (renderer == null)
            {
                renderer = effect.GetComponentsInChildren<Renderer>();

                for (int i = 0; i < renderer.Length; i++)
                {
                    renderer[i].sortingLayerName = "Character_Up";
                }
            }

            effect.transform.position = new Vector3(effect.transform.position.x + buffData.EffectOffset.x,
                effect.transform.position.y + buffData.EffectOffset.y, effect.transform.position.z);

            // The count drops after the skip, so the final skip still happens on the turn that
            // removes the buff.
            roundRemain--;

            if (roundRemain == 0)
            {
                BuffSystem.Instance.ForceRemoveBuff(BuffType.Buff_Dizzy, character_goal);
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
}
