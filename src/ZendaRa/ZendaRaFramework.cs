using System;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// The framework object, made once from its prefab and kept across scenes. On creation it
    /// loads the settings and the design tables; loadEvent then reports the result in the frame
    /// after creation, so listeners that join in that frame hear it too.
    /// </summary>
    public class ZendaRaFramework : MonoBehaviour
    {
        public static ZendaRaFramework Instance;

        public Action<LoadEvenetType> loadEvent;

        [SerializeField]
        private ZendaRaData zendaRaData;
        [SerializeField]
        private DataInterface dataInterface;
        [SerializeField]
        private PreferenceSetting preferenceSetting;

        private LoadEvenetType loadResult;
        private int createdFrame;
        private bool loadEventRaised;

        /// <summary>
        /// Returns the framework, making it from the prefab at path the first time.
        /// </summary>
        public static ZendaRaFramework Create(string path)
        {
            if (Instance == null)
            {
                GameObject go = Instantiate(Resources.Load<GameObject>(path));
                DontDestroyOnLoad(go);
                Instance = go.GetComponent<ZendaRaFramework>();
            }
            return Instance;
        }

        void Awake()
        {
            createdFrame = Time.frameCount;
            try
            {
                zendaRaData.Init();
                dataInterface.Init();
                preferenceSetting.Init();
                LTLocalization.Init();
                _ = AudioManager.Instance;
                GetComponent<GameData>().Init();
                loadResult = LoadEvenetType.SUCCESS;
            }
            catch (Exception ex)
            {
                Debugx.LogError(ex);
                loadResult = LoadEvenetType.NETWORK_TIMEOUT;
            }
        }

        // Coroutines run before LateUpdate, so a listener that a coroutine adds in the frame after
        // creation is already there.
        void LateUpdate()
        {
            if (!loadEventRaised && Time.frameCount > createdFrame)
            {
                loadEventRaised = true;
                if (loadEvent != null)
                {
                    loadEvent(loadResult);
                }
            }
        }
    }
}
