/*
 * Input, collision and movement contracts for game units: bit-mask enums for button phases and
 * raycast directions, interfaces for taking damage, reading touch axes and buttons, and a mover
 * that can be translated at once.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    #region ButtonState 命名空间: ZendaRa.StrategyGameKit 所在文件: 多个文件
    /// <summary>
    /// Bits are DOWN 1, HELD 2 and UP 4, so ANY is 7 and DOWN_OR_HELD is 3; test a state with a
    /// bitwise AND against these masks.
    /// </summary>
    public enum ButtonState {
        NONE = 0,
        DOWN = 1 << 0,
        HELD = 1 << 1,
        UP = 1 << 2,

        ANY = DOWN | HELD | UP,
        DOWN_OR_HELD = DOWN | HELD,
    }
    #endregion

    #region IHurtable 命名空间: ZendaRa.StrategyGameKit 所在文件: 多个文件
    public interface IHurtable
    {
        void Damage(DamageInfo info);
    }
    #endregion

    #region IMob 命名空间: ZendaRa.StrategyGameKit 所在文件: 全集
    public interface IMob {
        int FacingDirection { get; }
        Vector3 CurrentVelocity { get; }

        // Move immediately
        void Translate(float x, float y, bool ignoreEdge = false);
    }
    #endregion

    #region IRaycastColliderWithIMob 命名空间: ZendaRa.StrategyGameKit 所在文件: ZendaRa.StrategyGameKit.IRaycastColliderWithIMob.cs
    /// <summary>
    /// Gives a raycast collider a settable IMob reference.
    /// </summary>
    public interface IRaycastColliderWithIMob {
        IMob Mob {
            get;
            set;
        }
    }
    #endregion

    #region ITouchAxis 命名空间: ZendaRa.StrategyGameKit 所在文件: 多个文件
    public interface ITouchAxis {
        float Value { get; }
    }
    #endregion

    #region ITouchButton 命名空间: ZendaRa.StrategyGameKit 所在文件: 多个文件
    public interface ITouchButton {
        ButtonState ButtonState {
            get;
        }
    }
    #endregion

    #region MyRaycastType 命名空间: ZendaRa.StrategyGameKit 所在文件: 多个文件
    /// <summary>
    /// SIDE_LEFT is 1, SIDE_RIGHT 2, FOOT 4 and HEAD 8; SIDES is 3, ALL is 15, and ANY has the same
    /// value as ALL.
    /// </summary>
    public enum MyRaycastType {
        NONE = 0,
        SIDE_LEFT = 1 << 0,
        SIDE_RIGHT = 1 << 1,
        FOOT = 1 << 2,
        HEAD = 1 << 3,

        SIDES = SIDE_LEFT | SIDE_RIGHT,
        ALL = SIDE_LEFT | SIDE_RIGHT | FOOT | HEAD,
        ANY = ALL,
    }
    #endregion

    #region RollState 命名空间: ZendaRa.StrategyGameKit 所在文件: 多个文件
    public enum RollState {
        NONE,
        FORE_ROLL,
        POST_ROLL
    }
    #endregion
}
