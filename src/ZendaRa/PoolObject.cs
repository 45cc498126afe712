using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// An object that ResourceManager pools. isPooled is true while it waits in the pool.
    /// </summary>
    public class PoolObject : MonoBehaviour
    {
        protected internal bool isPooled;

        /// <summary>
        /// Called once per object, when ResourceManager first makes it.
        /// </summary>
        public virtual void InitOnce()
        {
        }
    }
}
