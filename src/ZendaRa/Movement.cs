/*
 * Base MonoBehaviour for a character's movement modes. Init binds the BaseCharacter it controls,
 * and the reset and control hooks are empty virtual methods for subclasses to fill.
 */
using UnityEngine;
using ZendaRa;
namespace ZendaRa
{
    namespace StrategyGameKit
    {
        public class Movement : MonoBehaviour
        {
            //控制对象
            protected BaseCharacter character;

            /// <summary>
            /// Returns the component itself, so a call can be chained right after the component is
            /// created or fetched.
            /// </summary>
            public virtual Movement Init(BaseCharacter character)
            {
                this.character = character;
                return this;
            }

            public virtual void Reset()
            {

            }

            /// <summary>
            /// 获取movement控制权限
            /// </summary>
            public virtual void GainingControl()
            {

            }

            /// <summary>
            /// 在有控制权且每一帧改变状态时执行
            /// </summary>
            public virtual void DoMove()
            {

            }

            /// <summary>
            /// 交出控制权限时执行
            /// </summary>
            public virtual void LosingControl()
            {

            }
        }
    }

}
