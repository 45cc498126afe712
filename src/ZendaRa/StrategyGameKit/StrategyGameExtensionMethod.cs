/*
 * Gets the BaseCharacter from a collider's own or parent objects, or from a 2D raycast hit,
 * returning null when the hit has no collider.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public static class StrategyGameExtensionMethod
    {
        public static ZendaRa.StrategyGameKit.BaseCharacter GetCharacter(this Collider2D collider2D)
        {
            return collider2D.GetComponentInParent<ZendaRa.StrategyGameKit.BaseCharacter>();
        }


        public static ZendaRa.StrategyGameKit.BaseCharacter GetCharacter(this RaycastHit2D raycastHit2D)
        {
            // A 2D raycast that hit nothing has a null collider, so no lookup is made.
            if (raycastHit2D.collider != null)
            {
                return GetCharacter(raycastHit2D.collider);
            }
            return null;
        }
    }
}
