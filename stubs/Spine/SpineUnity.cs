// Stand-in for spine-unity: the skeleton components and asset, inert (nothing is drawn or animated).
using System;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
    }

    public class MeshGenerator
    {
    }

    public class SkeletonRenderer : MonoBehaviour, ISkeletonComponent
    {
        private readonly Skeleton skeleton = new Skeleton();

        public SkeletonDataAsset SkeletonDataAsset
        {
            get { return null; }
        }

        public Skeleton Skeleton
        {
            get { return skeleton; }
        }
    }

    /// <summary>
    /// Each LateUpdate raises UpdateLocal, UpdateWorld and UpdateComplete in turn; nothing else moves.
    /// </summary>
    public class SkeletonAnimator : SkeletonRenderer, ISkeletonAnimation
    {
        public event UpdateBonesDelegate UpdateLocal;
        public event UpdateBonesDelegate UpdateWorld;
        public event UpdateBonesDelegate UpdateComplete;

        public void LateUpdate()
        {
            if (UpdateLocal != null)
            {
                UpdateLocal(this);
            }
            if (UpdateWorld != null)
            {
                UpdateWorld(this);
            }
            if (UpdateComplete != null)
            {
                UpdateComplete(this);
            }
        }
    }
}

namespace Spine.Unity.Modules
{
    // SkinChanger.cs imports this namespace and uses nothing from it.
    internal static class ModulesNamespace
    {
    }
}
