/*
 * Adds a flag test for MyRaycastType values.
 */
namespace ZendaRa.StrategyGameKit
{
    public static class MyRaycastTypeExtensions
    {
        public static bool Contains(this MyRaycastType container, MyRaycastType type)
        {
            // True only when every bit of type is also set in container: A|B contains A but not
            // A|C, and a zero type always gives true.
            if ((container & type) == type)
            {
                return true;
            }
            return false;
        }

    }

}
