using System.Collections.Generic;

namespace ZendaRa
{
    /// <summary>
    /// The stack of open views. Push pauses the view below and enters the new one; Pop exits the
    /// top view and resumes the one below. Both broadcast "PushView" / "PopView" through Messenger
    /// afterwards.
    /// </summary>
    public class ContextManager
    {
        private Stack<BaseContext> contextStack = new Stack<BaseContext>();

        public void Push(BaseContext nextContext)
        {
            if (contextStack.Count != 0)
            {
                BaseContext curContext = contextStack.Peek();
                GetView(curContext).OnPause(curContext);
            }

            contextStack.Push(nextContext);
            BaseView nextView = GetView(nextContext);
            nextView.gameObject.SetActive(true);
            nextView.OnEnter(nextContext);
            Messenger.Broadcast("PushView");
        }

        public void Pop()
        {
            if (contextStack.Count != 0)
            {
                BaseContext curContext = contextStack.Pop();
                GetView(curContext).OnExit(curContext);
            }

            if (contextStack.Count != 0)
            {
                BaseContext lastContext = contextStack.Peek();
                GetView(lastContext).OnResume(lastContext);
            }
            Messenger.Broadcast("PopView");
        }

        public BaseContext PeekOrNull()
        {
            if (contextStack.Count != 0)
            {
                return contextStack.Peek();
            }
            return null;
        }

        /// <summary>
        /// The name of the top view's object under UIRoot; empty when no view is open.
        /// </summary>
        public string PeekStackTopView()
        {
            if (contextStack.Count != 0)
            {
                return contextStack.Peek().ViewType.Name;
            }
            return string.Empty;
        }

        internal void Clear()
        {
            contextStack.Clear();
        }

        private BaseView GetView(BaseContext context)
        {
            return Singleton<UIManager>.Instance.GetSingleUI(context).GetComponent<BaseView>();
        }
    }
}
