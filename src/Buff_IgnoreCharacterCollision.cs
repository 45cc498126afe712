/*
 * Moves the target's colliders to the PassThrough layer while the buff lasts, then restores the
 * layer it had before.
 */
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_IgnoreCharacterCollision : Buff
{
    private int layer;

    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);

        // Saved before switching, because OnRemove restores this exact layer.
        layer = character_goal.ColliderController2D.GetCurrentLayer();
        character_goal.ColliderController2D.SetAllLayerMask(LayerMask.NameToLayer("PassThrough"));
    }

    public override void OnRemove()
    {
        character_goal.ColliderController2D.SetAllLayerMask(layer);
    }
}
