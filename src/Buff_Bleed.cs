/*
 * Damage-over-time buff that, at the start of each turn of the target's team, takes a fraction of
 * the target's maximum blood. It then plays a death or wound animation and spawns the buff effect.
 * Its count runs down from roundLimit, and the buff removes itself through BuffSystem and the UI
 * messenger when the count reaches zero. Ticks are driven by the fore-buff events of both teams,
 * filtered by the current turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_Bleed : Buff
{
    /// <summary>
    /// Ticks left. Each tick deals damage before it is decremented, so roundLimit 3 bleeds three
    /// times.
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
    /// Cached after the first tick. Only that first effect's renderers are moved to the sorting
    /// layer.
    /// </summary>
    private Renderer[] renderer;
    
    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
        roundRemain = buffData.roundLimit;
        Messenger.Broadcast<BaseCharacter, Buff, int>("UI_RefreshRoundRemain", character_goal, this, roundRemain);

        if (!buffData.tone.Equals("-1"))
        {
            StartCoroutine(PlayTone(buffData.toneDelay));
        }
    }
    
    public override void OnOverlayAdd()
    {
        // Stacking restarts the tick count but does not add more damage per tick.
        roundRemain = buffData.roundLimit;
        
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

    void OnDealForeBuff(object sender, System.EventArgs e)
    {
        if (DataInterface.Instance.CurrentTurn == character_goal.TeamType)
        {
            // Damage is MaxBlood times value, truncated to int: MaxBlood 500 with value 0.1
            // removes 50, and MaxBlood 95 with value 0.1 removes 9.
            character_goal.SetBlood(character_goal.Blood - (int) (character_goal.MaxBlood * buffData.value), true);

            if (character_goal.Blood <= 0)
            {
                // Death is played on the team's dog held by DataInterface, not directly on
                // character_goal. Each of the two death clips has an even chance.
                if (character_goal.TeamType == TeamType.Player)
                {
                    if (Random.value < 0.5f)
                    {
                        DataInterface.Instance.PlayerDog.AnimationBridge.animator.Play("die0");
                    }
                    else
                    {
                        DataInterface.Instance.PlayerDog.AnimationBridge.animator.Play("die1");
                    }


                    DataInterface.Instance.PlayerDog.Kill(null);
                }

                if (character_goal.TeamType == TeamType.Enemy)
                {
                    if (Random.value < 0.5f)
                    {
                        DataInterface.Instance.EnemyDog.AnimationBridge.animator.Play("die0");
                    }
                    else
                    {
                        DataInterface.Instance.EnemyDog.AnimationBridge.animator.Play("die1");
                    }


                    DataInterface.Instance.EnemyDog.Kill(null);
                }
            }
            else
            {
                character_goal.AnimationBridge.animator.Play("wounded");
            }

            // The effect is spawned at the goal's BuffPoint and parented to its transform, so it
            // follows the character.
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

            // Applies the configured x and y offset and keeps z.
            effect.transform.position = new Vector3(effect.transform.position.x + buffData.EffectOffset.x,
                effect.transform.position.y + buffData.EffectOffset.y, effect.transform.position.z);

            // Counting continues after a killing tick as well.
            roundRemain--;

            if (roundRemain == 0)
            {
                BuffSystem.Instance.ForceRemoveBuff(BuffType.Buff_Bleed, character_goal);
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
