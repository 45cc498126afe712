using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Marks a UI text of the studio's; the start screen enables it with its tip.
    /// </summary>
    public class XJText : MonoBehaviour
    {
    }
}
