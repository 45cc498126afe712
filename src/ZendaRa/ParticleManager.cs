/*
 * Plays particle prefabs from Resources under "Particle/Prefab/". When notDestroy is set, a fresh
 * instance is created and played directly. Otherwise a pooled ParticlePoolObject comes from
 * ResourceManager, which repositions and replays it and returns it to the pool after its duration.
 * In both paths, direction is then applied as the x scale to mirror the effect.
 */
using UnityEngine;
namespace ZendaRa
{
    public class ParticleManager : Singleton<ParticleManager>
    {
        private const int ParticlePoolKeepType = 2;
        private string particleRootPath = "Particle/Prefab/";

        public GameObject PlayEffect(string particleName, Vector3 position, Transform parent = null, int direction = 1, bool notDestroy = false)
        {
            GameObject go = null;
            string particleResPath = particleRootPath + particleName;
            if (notDestroy)
            {
                // This path loads and instantiates a new object on every call. It bypasses the
                // pool, and this class never stops or removes it.
                go = Resources.Load<GameObject>(particleResPath);
                go = GameObject.Instantiate(go);
                // With worldPositionStays set to true, the world pose is kept while reparenting,
                // and the position is then set explicitly.
                go.transform.SetParent(parent,true);
                go.transform.localScale = Vector3.one;
                go.transform.position = position;
                go.GetComponent<ParticleSystem>().Play();
            }
            else
            {
                //参考ParticleObject默认这个一定会DONTDESTORY
                go = ResourceManager.Instance.GetObjectFromPool(particleResPath, true, ParticlePoolKeepType, typeof(ParticlePoolObject));
                // The two-argument overload reparents, restarts the particle, and schedules the
                // return to the pool unless the particle loops.
                go.GetComponent<ParticlePoolObject>().Play(position, parent);
            }

            if (go != null)
            {
                //一次性的fx
                go.transform.localScale = new Vector3(direction, 1f, 1f);
            }
            return go;
        }

        public GameObject PlayEffectWithRotation(string particleName, Vector3 position, Quaternion rotation, Transform parent = null, int direction = 1, bool notDestroy = false, float duration = -1f)
        {
            GameObject go = null;
            // An empty name or "-1" means no effect, and the method returns null before any load.
            if (particleName.Equals(string.Empty) || particleName.Equals("-1"))
                return null;
            string particleResPath = particleRootPath + particleName;
            if (notDestroy)
            {
                go = Resources.Load<GameObject>(particleResPath);
                go = GameObject.Instantiate(go);
                go.transform.SetParent(parent, true);
                go.transform.localScale = Vector3.one;
                go.transform.position = position;
                go.GetComponent<ParticleSystem>().Play();
            }
            else
            {
                go = ResourceManager.Instance.GetObjectFromPool(particleResPath, true, ParticlePoolKeepType, typeof(ParticlePoolObject));
                // This overload always schedules the return to the pool. A negative duration falls
                // back to the particle's main duration.
                go.GetComponent<ParticlePoolObject>().Play(position, rotation, parent, duration);
            }

            if (go != null)
            {
                go.transform.localScale = new Vector3(direction, 1f, 1f);
            }
            return go;
        }
    }
}
