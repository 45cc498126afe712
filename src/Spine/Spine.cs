using System;
using UnityEngine;
namespace Spine
{
    #region AtlasPage 命名空间: Spine 所在文件: 多个文件
    /// <summary>
    /// Normal is 0, so an unset BlendMode reads as Normal.
    /// </summary>
    public enum BlendMode
    {
        Normal,
        Additive,
        Multiply,
        Screen
    }
    #endregion

    #region IConstraint 命名空间: Spine 所在文件: IConstraint
    public interface IUpdatable
    {
        void Update();
    }
    public interface IConstraint : IUpdatable
    {
        int Order { get; }
    }
    #endregion

    #region MixDirection 命名空间: Spine 所在文件: 多个文件
    /// <summary>
    /// In is 0, so an unset MixDirection reads as In.
    /// </summary>
    public enum MixDirection
    {
        In,
        Out
    }
    #endregion

    #region MixPose 命名空间: Spine 所在文件: 多个文件
    public enum MixPose
    {
        Setup,
        Current,
        CurrentLayered
    }
    #endregion

    #region PositionMode 命名空间: Spine 所在文件: 全集
    // 表示位置模式的枚举
    public enum PositionMode
    {
        // 固定位置
        Fixed,
        // 百分比位置
        Percent
    }
    #endregion

    #region RotateMode 命名空间: Spine 所在文件: 多个文件
    public enum RotateMode
    {
        Tangent,
        Chain,
        ChainScale
    }
    #endregion

    #region SpacingMode 命名空间: Spine 所在文件: 多个文件
    // 定义间距模式的枚举
    public enum SpacingMode
    {
        // 长度模式
        Length,
        // 固定模式
        Fixed,
        // 百分比模式
        Percent
    }
    #endregion

    #region TextureLoader 命名空间: Spine 所在文件: 多个文件
    public interface TextureLoader
    {
        void Load(AtlasPage page, String path);
        void Unload(object texture);
    }
    #endregion

    #region TextureWrap 命名空间: Spine 所在文件: 多个文件
    /// <summary>
    /// MirroredRepeat is declared first, so it is 0 and is the default, not ClampToEdge.
    /// </summary>
    public enum TextureWrap
    {
        MirroredRepeat,
        ClampToEdge,
        Repeat
    }
    #endregion

    #region TransformMode 命名空间: Spine 所在文件: TransformMode.cs
    /// <summary>
    /// Members combine bits. OnlyTranslation 7 is NoRotationOrReflection 1 | NoScale 2 | 4, and
    /// NoScaleOrReflection 6 is NoScale 2 | 4. Bit 4 has no name of its own. Normal is 0, so test
    /// for it by equality, because a bitwise check against 0 is true for every value.
    /// </summary>
    [Flags]
    public enum TransformMode
    {
        // 全局效果
        Normal = 0,
        // 只受全局位移影响
        OnlyTranslation = 7,
        // 不受全局旋转和反射影响
        NoRotationOrReflection = 1,
        // 不受全局缩放影响
        NoScale = 2,
        // 不受全局缩放和反射影响
        NoScaleOrReflection = 6,
    }
    #endregion
}
namespace Spine.Unity
{
    #region IAnimationStateComponent 命名空间: Spine.Unity 所在文件: IAnimationStateComponent.cs
    public interface IAnimationStateComponent
    {
        AnimationState AnimationState { get; }
    }
    #endregion

    #region ISkeletonAnimation 命名空间: Spine.Unity 所在文件: ISkeletonAnimation.cs
    public interface ISkeletonAnimation
    {
        #region 事件
        /// <summary>
        /// Occurs just before the skeleton is animated.</summary>
        event UpdateBonesDelegate UpdateLocal;

        /// <summary>
        /// <para>Occurs after the AnimationState is updated, but before the skeleton is updated.</para>
        /// <para>Use this to alter the skeleton after animations are applied but before world-space values are calculated.</para></summary>
        event UpdateBonesDelegate UpdateWorld;

        /// <summary>
        /// Occurs after the skeleton's transforms have been calculated and before rendering.
        /// Occurs after Update World.
        /// Use this callback when you want to change the skeleton after it is animated and the world-space transforms
        /// have been calculated (Eg, to change a RegionAttachment or MeshAttachment).</summary>
        event UpdateBonesDelegate UpdateComplete;
        #endregion

        void LateUpdate();

        Skeleton Skeleton { get; }
    }
    #endregion

    #region ISkeletonComponent 命名空间: Spine.Unity 所在文件: ISkeletonComponent.cs
    public interface ISkeletonComponent
    {
        SkeletonDataAsset SkeletonDataAsset { get; }
        Skeleton Skeleton { get; }
    }
    #endregion

    #region MeshGenerator 命名空间: Spine.Unity 所在文件: MeshGenerator.cs
    public delegate void MeshGeneratorDelegate(MeshGeneratorBuffers buffers);
    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
    /// <summary>
    /// Copying this struct copies the array references, not the arrays, so a copy writes into the
    /// same buffers.
    /// </summary>
    public struct MeshGeneratorBuffers {
        public int vertexCount;
        public Vector3[] vertexBuffer;
        public Vector2[] uvBuffer;
        public Color32[] colorBuffer;
        public MeshGenerator meshGenerator;
    }
    #endregion
}
