using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Makes the views under the UIRoot canvas of the current scene, one per view prefab path.
    /// </summary>
    public class UIManager
    {
        private Transform canvas;
        private Dictionary<string, GameObject> views = new Dictionary<string, GameObject>();

        /// <summary>
        /// Runs at the start of every scene with views, and when a fight restarts: finds its UIRoot,
        /// drops the views it made and empties the context stack.
        /// </summary>
        public void Init()
        {
            canvas = GameObject.FindWithTag("UIRoot").transform;
            foreach (GameObject view in views.Values)
            {
                Object.Destroy(view);
            }
            views.Clear();
            Singleton<ContextManager>.Instance.Clear();
        }

        /// <summary>
        /// The view of this context: the cached one, or, when there is none or it was destroyed, a
        /// new one from the prefab at ViewType.Path, named after ViewType.Name, on which InitOnce
        /// runs at once.
        /// </summary>
        public GameObject GetSingleUI(BaseContext context)
        {
            GameObject view;
            if (views.TryGetValue(context.ViewType.Path, out view) && view != null)
            {
                return view;
            }
            view = Object.Instantiate(Resources.Load<GameObject>(context.ViewType.Path), canvas);
            view.name = context.ViewType.Name;
            views[context.ViewType.Path] = view;
            view.GetComponent<BaseView>().InitOnce(context);
            return view;
        }
    }
}
