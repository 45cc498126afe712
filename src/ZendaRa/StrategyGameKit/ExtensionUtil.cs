/*
 * Provides a lazily created component on the "UIRoot" object that runs coroutines for callers.
 * AdsorbMove moves a transform toward a target each frame by a step that grows on every frame up
 * to a cap, snaps it onto the target once it is close, and then calls the callback. The target's
 * position is read again each frame, so a moving target is followed.
 */
using UnityEngine;
using System.Collections;


namespace ZendaRa.StrategyGameKit
{
    public class ExtensionUtil : MonoBehaviour
    {

        private static ExtensionUtil Instance;

        private ExtensionUtil()
        {
        }

        public static ExtensionUtil GetInstance()
        {
            // A GameObject named "UIRoot" must exist when this is first called; Unity creates the
            // component through AddComponent.
            if (Instance == null)
            {
                //挂在UIRoot上是因为它会常驻在画布下
                Instance = GameObject.Find("UIRoot").AddComponent<ExtensionUtil>();
            }
            return Instance;
        }

        /// <summary>
        /// 目标物体必须改变单个元素
        /// </summary>
        /// <param name="transform">要吸附的物体</param>
        /// <param name="target">吸附到的目标</param>
        /// <param name="initStepLength">初始化步长</param>
        /// <param name="stepLengthMax">最大步长</param>
        public void AdsorbMove(Transform transform, Transform target, float initStepLength = 0.01f, float stepLengthMax = 1f, System.Action OnComplete = null)
        {
            StartCoroutine(StartAdsorbMove(transform, target, initStepLength, stepLengthMax, OnComplete));
        }

        IEnumerator StartAdsorbMove(Transform transform, Transform target, float initStepLength, float stepLengthMax, System.Action OnComplete)
        {
            bool condition = true;
            while (condition)
            {
                Vector3 vec = target.position - transform.position;
                // Ends when the offset is zero or when the next step would carry the object past
                // the target, that is when the step is longer than the distance left.
                if (vec == Vector3.zero || initStepLength > Mathf.Sqrt((vec.x * vec.x + vec.y * vec.y + vec.z * vec.z)))
                {
                    //目标物体操作结束，将物体调到指定位置
                    transform.position = target.position;
                    condition = false;
                    if (OnComplete != null)
                    {
                        OnComplete();
                    }
                }
                else
                {
                    // Moves by exactly initStepLength along the unit vector toward the target.
                    transform.position += new Vector3(vec.x * initStepLength / ((Mathf.Sqrt((vec.x * vec.x + vec.y * vec.y + vec.z * vec.z)))), vec.y * initStepLength / ((Mathf.Sqrt((vec.x * vec.x + vec.y * vec.y + vec.z * vec.z)))), vec.z * initStepLength / ((Mathf.Sqrt((vec.x * vec.x + vec.y * vec.y + vec.z * vec.z)))));
                    // Step growth is step *= 1 + step: from 0.01 it grows slowly (0.0101, 0.0102,
                    // ...), while from 0.5 it goes to 0.75, then 1.3125, which is capped to the
                    // default maximum of 1.
                    initStepLength *= (1 + initStepLength);
                    if (initStepLength > stepLengthMax)
                    {
                        initStepLength = stepLengthMax;
                    }
                }
                // The loop runs on the ExtensionUtil object, so it stops if that object is
                // disabled or destroyed.
                yield return null;
            }
        }
    }
}
