/*
 * Shared enumerations for the game namespace: grid directions and sides, object kinds, inventory
 * status, pool growth, languages, social networks, disconnect kinds, ad slots and load results,
 * plus a delegate that carries server data to client handlers.
 */
using System;
namespace ZendaRa
{
    /// <summary>
    /// Values are fixed from 0 to 4, and the note below says they must not be swapped, so any code
    /// that stores or compares a Direction as an integer relies on these numbers.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        ///  要注意 ，以下值不能调换
        /// </summary>
        None = 0,
        Up = 1,
        Down = 2,
        Left = 3,
        Right = 4,
    }
    /// <summary>
    /// Edges are 1 to 4 and corners 5 to 8, with Null as 0; Right is 3 and Left is 4 here, while
    /// Direction gives Left 3 and Right 4.
    /// </summary>
    public enum Side
    {
        Null = 0,
        Top = 1,
        Bottom = 2,
        Right = 3,
        Left = 4,
        TopRight = 5,
        TopLeft = 6,
        BottomRight = 7,
        BottomLeft = 8
    }
    public enum ZendaRaObjectType
    {
        Character = 0,

        Store = 1,

        /// <summary>
        /// 角色成长。
        /// </summary>
        CharacterGrow = 2,
        /// <summary>
        /// 装备成长
        /// </summary>
        EquipGrow=3,

        /// <summary>
        /// 角色升级。
        /// </summary>
        CharacterLevelUp=4,

        /// <summary>
        /// 技能升级。
        /// </summary>
        SkillUp=5
    }

    /// <summary>
    /// No explicit values, so members are numbered 0 to 4 in declaration order, and inserting one
    /// shifts every later value.
    /// </summary>
    public enum InventoryItemStatus
    {
        /// <summary>
        /// 已装备。
        /// </summary>
        IN_INVENTORY,
        /// <summary>
        /// 未装备。
        /// </summary>
        OUT_INVENTORY,
        IN_TARGET_GROUP,
        OUT_TARGET_GROUP,
        DISABLE,
    }

    public enum PoolInflationType
    {
        INCREMENT,
        DOUBLE
    }

    public enum LanguageType
    {
        EN,
        CN,
        FR,
        GE,
        IT,
        RU,
        SP,
        PT,
        TA,
        TK
    }
    public enum SocialNetworkType
    {
        GooglePlay,
        GameCenter,
        FaceBook
    }

    public enum DisType
    {
        /// <summary>
        /// 出现断开错误（收包错误，部分ERROR）需要尝试重连
        /// </summary>
        Exception,
        /// <summary>
        /// 网络错误需要通知玩家退出游戏
        /// </summary>
        Disconnect
    }

    public enum AdsPosition
    {
        GameStart,
        GameMiddle,
        GameEnd
    }

    public enum LoadEvenetType
    {
        SUCCESS,
        NETWORK_TIMEOUT,
        SERVER_ERROR,
    }

    /// <summary>
    /// The payload arrives as object, so a handler must cast it to the type the sender used.
    /// </summary>
    public delegate void ServerToClientHandler(object data);
}
