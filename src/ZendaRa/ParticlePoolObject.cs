/*
 * A pooled wrapper around a ParticleSystem. InitOnce caches the system, its duration and its loop
 * flag. Each Play overload positions the object, restarts the effect and, unless the particle
 * loops, starts End. End waits for the duration, stops the particle, waits another 0.1 s, and
 * hands the object back to ResourceManager's pool. Any previous End coroutine is stopped first, so
 * a replay is not pulled back into the pool by an earlier timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// 粒子池物体，接续嗲目录下所有的Play
    /// 池子中每个粒子的Loop和Playonstart设置为false
    /// </summary>
    public class ParticlePoolObject : PoolObject
    {
        //粒子组件
        private ParticleSystem particle;
        //粒子播放时间
        private float duration;
        //loop标记（场景中的粒子不进行时间判定）
        private bool notDestroy;
        private Coroutine endCoroutine;

        public override void InitOnce()
        {
            base.InitOnce();
            particle = this.gameObject.GetComponent<ParticleSystem>();
            // Duration and loop are read once here. InitOnce must therefore run before any Play,
            // or particle is still null.
            duration = particle.main.duration;
            notDestroy = particle.main.loop;
        }

        public void Play(Vector3 position, Transform parent = null)
        {
            this.transform.SetParent(parent,true);
            this.transform.localScale = Vector3.one;
            this.transform.position = position;
            
            // Stopping first makes a replay start from the beginning instead of continuing the
            // running emission.
            if (!particle.isStopped)
                particle.Stop();
            particle.Play();

            if (!notDestroy)
            {
                // Cancelling the earlier timer keeps it from returning the object to the pool in
                // the middle of the new playback.
                if (endCoroutine != null)
                    StopCoroutine(endCoroutine);
                endCoroutine = StartCoroutine(End());
            }
        }

        public void Play(Vector3 position, Quaternion rotaion, Transform parent = null)
        {
            this.gameObject.SetActive(true);
            this.transform.SetParent(parent,true);
            this.transform.localScale = Vector3.one;
            this.transform.position = position;
            this.transform.rotation = rotaion;

            if (!particle.isStopped)
                particle.Stop();
            particle.Play();

            if (!notDestroy)
            {
                if (endCoroutine != null)
                    StopCoroutine(endCoroutine);
                endCoroutine = StartCoroutine(End());
            }
        }

        public void Play(Vector3 position,Quaternion rotaion,Transform parent=null,float duration=-1f)
        {
            this.gameObject.SetActive(true);
            // In this overload a null parent keeps the current parent, while the other overloads
            // pass null to SetParent and so move the object to the scene root.
            if (null != parent)
                this.transform.SetParent(parent,true);
            this.transform.localScale = Vector3.one;
            this.transform.position = position;
            this.transform.rotation = rotaion;

            // Play(true) also plays child particle systems.
            particle.Play(true);
            // A caller duration replaces the stored one. For example, 2.5 makes End wait 2.5 s,
            // and -1 restores the main-module duration.
            if (duration >= 0)
            {
                this.duration = duration;
            }
            else
            {
                this.duration = particle.main.duration;
            }
            if (endCoroutine != null)
                StopCoroutine(endCoroutine);
            endCoroutine = StartCoroutine(End());
        }

        public IEnumerator End()
        {
            yield return new WaitForSeconds(duration);
            particle.Stop(true);
            // The extra 0.1 s passes after Stop before the object goes back to the pool.
            yield return new WaitForSeconds(0.1f);
            ResourceManager.Instance.ReturnObjectToPool(this.gameObject, false);
        }
    }
}
