/*
 * Two play modes with explicit numbers: Normal is 0 and Endless is 1.
 */
namespace ZendaRa
{
    public enum GameMode
    {
        Normal = 0,
        Endless = 1
    }
}
