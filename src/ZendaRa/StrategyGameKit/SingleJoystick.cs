using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// An on-screen stick. With no touch on it the direction is zero.
    /// </summary>
    public class SingleJoystick : MonoBehaviour
    {
        Vector2 inputDirection;

        public Vector2 GetInputDirection()
        {
            return inputDirection;
        }
    }
}
