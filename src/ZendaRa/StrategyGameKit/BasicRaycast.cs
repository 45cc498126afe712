using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// A ray cast from a transform's position along a direction, Length plus LookAhead long, against LayerMask.
    /// </summary>
    public class BasicRaycast
    {
        protected int layerMask;
        protected float length;

        public virtual int LayerMask { get { return layerMask; } set { layerMask = value; } }

        public virtual float Length { get { return length; } set { length = value; } }

        public bool Disabled { get; set; }

        public Transform Transform { get; set; }

        public float LookAhead { get; set; }

        public Vector3 WorldPosition
        {
            get { return Transform.position; }
        }

        /// <summary>
        /// Casts point down, toward the feet.
        /// </summary>
        public Vector3 GetDirection()
        {
            return Vector3.down;
        }

        public virtual RaycastHit2D GetRaycastHit()
        {
            if (Disabled) return new RaycastHit2D();
            return Physics2D.Raycast(WorldPosition, Transform.rotation * GetDirection(), Length + LookAhead, LayerMask);
        }
    }
}
