/*
 * Three difficulties, declared as Normal, Hard and Hell, so they number 0 to 2.
 */
namespace ZendaRa
{
    public enum StageDifficulty
    {
        Normal,
        Hard,
        Hell
    }
}
