/*
 * Scene changes are driven by transition prefabs. The scene name is looked up in ZendaRaData's
 * sceneTransitionConfig to get a prefab path under Resources. The prefab is instantiated, and its
 * SMTransition component receives the target screen id. LastScene and CurrentScene record the
 * request.
 */
using UnityEngine;
using System;

namespace ZendaRa
{
    /// <summary>
    /// A singleton-ish scene manager used to load new screens/scenes on demand, 
    /// applying different kinds of transitions to the next scene when needed.
    /// </summary>
    [AddComponentMenu("")]
    [DisallowMultipleComponent]
    public class SMSceneManager : MonoBehaviour
    {

        public string CurrentScene { get; protected set; }

        public string LastScene { get; protected set; }

        /// <summary>
        /// 场景后面追加"_1","_2","_3"可进阶难度
        /// </summary>
        public void LoadScreen(string targetSceneName)
        {
            // The dictionary must already be built by SceneTransitionConfig.Init. An unconfigured
            // name is logged and changes neither scene field.
            if(!ZendaRaData.Instance.sceneTransitionConfig.sceneTransitionDictionary.ContainsKey(targetSceneName))
            {
                Debugx.LogError("未配置场景切换，场景名："+targetSceneName);
                return;
            }
            string transitionPrefabPath = ZendaRaData.Instance.sceneTransitionConfig.sceneTransitionDictionary[targetSceneName].transitionPrefabPath;
            LoadScreen(targetSceneName, transitionPrefabPath);

            // Both names are recorded by this method when the request is made.
            LastScene = CurrentScene;
            CurrentScene = targetSceneName;
        }

        public void LoadScreen(string screenId, string transitionPrefab)
        {
            // An empty path only logs an error, while a missing prefab or a missing SMTransition
            // throws ArgumentException.
            if (String.IsNullOrEmpty(transitionPrefab))
            {
                Debugx.LogError("given transition prefab must not be null or empty.");
                return;
            }
            // The path is relative to a Resources folder and has no file extension.
            var prefab = (GameObject)Resources.Load(transitionPrefab);
            if (prefab == null)
            {
                throw new ArgumentException("no transition prefab found at path " + transitionPrefab);
            }

            // The new transition object is not parented or tracked here, so SMTransition is
            // responsible for it once screenId is set.
            var transition = GameObject.Instantiate(prefab);
            var transitionBase = transition.GetComponent<SMTransition>();
            if (transitionBase == null)
            {
                throw new ArgumentException("no transition found at prefab " + transitionPrefab);
            }
            transitionBase.screenId = screenId;
        }

    }
}
