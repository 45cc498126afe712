using UnityEngine;
namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 伤害信息
    /// </summary>
    public class DamageInfo
    {
        public DamageInfo(DamageBox2D damageBox, Vector3 causerVelocity)
        {
        }
        public DamageInfo(DamageBox2D damageBox)
        {
            this.damageBox = damageBox;
        }

        private DamageBox2D damageBox;
        /// <summary>
        /// 攻击盒
        /// </summary>
        /// <value>The soulss damage box.</value>
        public DamageBox2D DamageBox
        {
            get => damageBox;
            set => damageBox = value;
        }
        /// <summary>
        /// 被攻击部位Mark
        /// </summary>
        /// <value>he hurt part.</value>
        public virtual string HurtPart { get; set; }

        /// <summary>
        /// 被扔出或击退的目标当前用于推动的骨骼名字，非玩家角色一般不需要
        /// </summary>
        public virtual string BoneName { get; set; }
        /// <summary>
        /// 击中的碰撞盒Collider2D
        /// </summary>
        /// <value>galy.</value>
        public virtual Collider2D Collider2D { get; set; }
        /// <summary>
        /// 攻击角色或载具的钢体速度,投射物不需要
        /// </summary>
        /// <value>he velocity.</value>
        public virtual Vector2 damageCauserVelocity { get; set; }

        /// <summary>
        /// 清空数据，为下次进池子做好准备
        /// </summary>
        public void Clear()
        {
            damageBox = null;
            // Clear readies the object for the pool. HurtPart becomes an empty string while
            // BoneName becomes null, so checks for an unset value differ between the two.
            HurtPart = string.Empty;
            BoneName = null;
            damageCauserVelocity = Vector2.zero;
        }
    }
}
