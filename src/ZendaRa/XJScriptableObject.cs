using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// A settings asset of the studio's; the framework calls Init once it is loaded.
    /// </summary>
    public class XJScriptableObject : ScriptableObject
    {
        public virtual void Init()
        {
        }
    }
}
