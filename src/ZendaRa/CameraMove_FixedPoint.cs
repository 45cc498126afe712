/*
 * Camera behaviour that eases this object toward FixedPoint on each late update using SmoothDamp.
 * Init publishes the static Instance, and DoUpdate does nothing.
 */
using System;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// 固定位置镜头
    /// </summary>
    public class CameraMove_FixedPoint : MonoBehaviour, CameraMove
    {
        public Vector3 FixedPoint;
        public static CameraMove_FixedPoint Instance;
        Vector3 currentVelocity;
        public float DampTime = 0.2f;
        public Type Type
        {
            get { return GetType(); }
        }

        public void Init()
        {
            Instance = this;
        }

        public void DoLateUpdate()
        {
            // currentVelocity must persist between frames because SmoothDamp updates it by ref. A
            // DampTime of 0.2 settles in roughly 0.2 seconds.
            transform.position = Vector3.SmoothDamp(transform.position, FixedPoint, ref currentVelocity, DampTime);
        }

        public void DoUpdate()
        {
        }
    }
}
