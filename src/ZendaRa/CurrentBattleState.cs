namespace ZendaRa
{
    /// <summary>
    /// The turn phases of a fight. Each name is also the event that DataInterface posts when the
    /// phase is set, so names must not change.
    /// </summary>
    public enum CurrentBattleState
    {
        Wait,
        Player_DealForeBuff,
        Player_ChooseAttack,
        Player_Attack,
        Player_DealPostBuff,
        Enemy_DealForeBuff,
        Enemy_ChooseAttack,
        Enemy_Attack,
        Enemy_DealPostBuff
    }
}
