using UnityEngine;
namespace ZendaRa.StrategyGameKit
{
    public class NoAllocationRaycast : BasicRaycast
    {
        /// <summary>
        /// Not allocating layer mask container.
        /// </summary>
        public override int LayerMask { get => layerMask; set => layerMask = value; }

        /// <summary>
        /// Shared default hit. Its collider is null, so it tests false when used as a bool.
        /// </summary>
        public static RaycastHit2D EmptyRaycastHit = new RaycastHit2D();
    }
}
