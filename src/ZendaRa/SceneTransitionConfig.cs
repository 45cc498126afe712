/*
 * Serializable pairs of scene name and transition prefab path. Init indexes them by scene name
 * into a dictionary, which Unity does not serialize, so Init must run before SMSceneManager looks
 * a scene up.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ZendaRa
{
    [System.Serializable]
    public class SceneTransition
    {
        public string sceneName;
        public string transitionPrefabPath;
    }

    [System.Serializable]
    public class SceneTransitionConfig
    {
        public List<SceneTransition> sceneTransitionList;
        public Dictionary<string, SceneTransition> sceneTransitionDictionary;

        public void Init()
        {
            // ToDictionary throws ArgumentException on a duplicate sceneName and
            // ArgumentNullException if the list or a name is null.
            sceneTransitionDictionary = sceneTransitionList.ToDictionary(dd=>dd.sceneName, dd=>dd);
        }

    }
}
