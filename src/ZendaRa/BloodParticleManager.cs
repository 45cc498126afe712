/*
 * A Unity component that, in Start, caches its ParticleSystem and a 200-entry
 * ParticleCollisionEvent buffer, and that receives Unity's OnParticleCollision messages.
 */
using UnityEngine;
using ZendaRa;

namespace ZendaRa
{
    public class BloodParticleManager : MonoBehaviour
    {
        ParticleSystem part;
        ParticleCollisionEvent[] collisionEvents;

        public bool isHead = false;

        void Start()
        {
            part = GetComponent<ParticleSystem>();
            collisionEvents = new ParticleCollisionEvent[200];
        }

        void OnParticleCollision(GameObject other)
        {
        }
    }
}
