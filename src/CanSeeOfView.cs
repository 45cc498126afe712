/*
 * Shows or hides a set of objects each time a view is pushed or popped, by matching the top of the
 * ContextManager view stack against the TopOfView names.
 */
using UnityEngine;
using ZendaRa;

public class CanSeeOfView : MonoBehaviour
{
    public string[] TopOfView;
    public string AnyView;
    public GameObject[] objects; 
    void Awake()
    {
        Messenger.AddListener("PushView", OnViewChanged);
        Messenger.AddListener("PopView", OnViewChanged);
    } 
    void OnDestroy()
    {
        Messenger.RemoveListener("PushView", OnViewChanged);
        Messenger.RemoveListener("PopView", OnViewChanged);
    }
    void OnViewChanged()
    {
        // Stays false when no entry matches, so an empty TopOfView hides the objects on every
        // change.
        bool visible = false;
        var topOfView =  Singleton<ContextManager>.Instance.PeekStackTopView();
        for (int i = 0; i < TopOfView.Length; i++)
        {
            // An entry equal to AnyView never counts, even when it names the top view.
            if (topOfView.Equals(TopOfView[i]) && TopOfView[i] != AnyView)
                visible = true;
        }
        for (int i = 0; i < objects.Length; i++)
        {
            if (objects[i].gameObject)
            {
                objects[i].SetActive(visible);
            }
        }
    }
}
