using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZendaRa
{
    /// <summary>
    /// The component on a transition prefab. SMSceneManager sets screenId right after making the
    /// transition; on Start it loads that scene and removes itself.
    /// </summary>
    public class SMTransition : MonoBehaviour
    {
        public string screenId;

        void Start()
        {
            SceneManager.LoadScene(screenId);
            Destroy(gameObject);
        }
    }
}
