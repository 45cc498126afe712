using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// The "VS" panel shown as a battle opens.
    /// </summary>
    public class VSPanel : MonoBehaviour
    {
        public void Init()
        {
        }
    }
}
