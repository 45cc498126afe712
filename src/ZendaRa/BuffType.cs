namespace ZendaRa
{
    /// <summary>
    /// Each name is the class name of its buff (BuffSystem finds the class by it); the design
    /// tables hold the numbers, 1 to 21 in alphabetical order of the names.
    /// </summary>
    public enum BuffType
    {
        None = 0,
        Buff_AddDamage = 1,
        Buff_AddDodge1 = 2,
        Buff_AddDodge2 = 3,
        Buff_Bleed = 4,
        Buff_Dizzy = 5,
        Buff_FinalDamageChange = 6,
        Buff_FinalDamageChange_Distance = 7,
        Buff_FinalDamageChange_Time = 8,
        Buff_FirstAttackAward = 9,
        Buff_IgnoreCharacterCollision = 10,
        Buff_ImmediatelyDie = 11,
        Buff_InfiniteDefence = 12,
        Buff_Invincible = 13,
        Buff_Recover = 14,
        Buff_ReduceATK = 15,
        Buff_ReduceDEF = 16,
        Buff_ReflectDamage = 17,
        Buff_Rush = 18,
        Buff_SlowDown = 19,
        Buff_Suck = 20,
        Buff_SuperArmor = 21
    }
}
