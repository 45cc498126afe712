/*
 * Event data naming a damage box by id for a camera shake; the parameterless constructor leaves
 * the id null.
 */
using System;

/// <summary>
/// 摄像机震动事件参数
/// </summary>
public class CameraShakeEventArgs : EventArgs
{
    /// <summary>
    /// 伤害碰撞盒id
    /// </summary>
    public string DamageBoxId;

    public CameraShakeEventArgs(string DamageBoxId)
    {
        this.DamageBoxId = DamageBoxId;
    }

    public CameraShakeEventArgs()
    {

    }
}
