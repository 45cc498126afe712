using System.Collections.Generic;

namespace ZendaRa
{
    /// <summary>
    /// The framework's settings asset. Instance stays null until Init has run.
    /// </summary>
    public class ZendaRaData : XJScriptableObject
    {
        public static ZendaRaData Instance;

        public PluginManagerConfig pluginManagerConfig;
        public SceneTransitionConfig sceneTransitionConfig;
        public NetworkConfig networkConfig;
        public List<string> eventKeyList;

        public override void Init()
        {
            base.Init();
            Instance = this;
            sceneTransitionConfig.Init();
        }
    }
}
