/*
 * Ties the settings screen to its view resource path.
 */
using ZendaRa;

public class SettingContext : BaseContext
{
    public SettingContext()
        : base(new UIType("View/HomeScene/SettingView")) 
    {
    }
}
