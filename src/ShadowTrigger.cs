/*
 * Shows the shadow sprite when the parent character raises its born event and hides it on its dead
 * event.
 */
using UnityEngine;

/// <summary>
/// 阴影触发器
/// </summary>
public class ShadowTrigger : MonoBehaviour
{
    ZendaRa.StrategyGameKit.BaseCharacter character;
    SpriteRenderer shadow;
    // Use this for initialization
    void Start()
    {
        // The character must be on this object or a parent at Start, or the subscriptions below
        // fail.
        character = GetComponentInParent<ZendaRa.StrategyGameKit.BaseCharacter>();
        shadow = GetComponent<SpriteRenderer>();

        character.BornEvent += OnBorn;
        character.DeadEvent += OnDead;
    }

    private void OnBorn(object sender)
    {
        shadow.enabled = true;
    }

    private void OnDead(object sender)
    {
        shadow.enabled = false;
    }
}
