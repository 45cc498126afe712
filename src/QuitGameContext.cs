/*
 * Ties the quit confirmation screen to its view resource path.
 */
using ZendaRa;

public class QuitGameContext : BaseContext
{
    public QuitGameContext() : base(new UIType("View/Common/QuitGameView")) 
    {
    }
}
