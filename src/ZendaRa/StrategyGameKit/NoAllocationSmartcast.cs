/*
 * Casts one short 2D ray from the object's world position along its rotated direction and returns
 * the first hit, or a shared empty hit while disabled.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class NoAllocationSmartcast : NoAllocationRaycast, IRaycastColliderWithIMob
    {
        protected const float minFeetLength = 0.33f;

        protected IMob character;
        public IMob Mob { get => character; set => character = value; }

        /// <summary>
        /// Length always reads 0.33 here; the setter stores into length, which this getter does not
        /// return.
        /// </summary>
        public override float Length { get => minFeetLength; set => length = value; }

        public override RaycastHit2D GetRaycastHit()
        {
            if (Disabled) return EmptyRaycastHit;

            Vector3 origin = WorldPosition;
            Vector3 direction = Transform.rotation * GetDirection();

            // With a LookAhead of 0.1, the ray is 0.33 + 0.1 = 0.43 long.
            float distance = Length + LookAhead;

            return Physics2D.Raycast(origin, direction, distance, LayerMask);
        }
    }
}
