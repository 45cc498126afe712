using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// A view of the context stack. UIManager calls InitOnce once per view object, before its
    /// first OnEnter; ContextManager calls the rest. Each view shows, hides or destroys itself in
    /// its own overrides.
    /// </summary>
    public class BaseView : MonoBehaviour
    {
        public virtual void InitOnce(BaseContext context)
        {
        }

        public virtual void OnEnter(BaseContext context)
        {
        }

        public virtual void OnExit(BaseContext context)
        {
        }

        public virtual void OnPause(BaseContext context)
        {
        }

        public virtual void OnResume(BaseContext context)
        {
        }
    }
}
