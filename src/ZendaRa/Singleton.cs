using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// One shared object per type, made on first use. A MonoBehaviour type lives on its own
    /// GameObject that is kept across scenes; any other type is made with new T().
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    if (typeof(MonoBehaviour).IsAssignableFrom(typeof(T)))
                    {
                        GameObject go = new GameObject(typeof(T).Name);
                        Object.DontDestroyOnLoad(go);
                        instance = go.AddComponent(typeof(T)) as T;
                    }
                    else
                    {
                        instance = new T();
                    }
                }
                return instance;
            }
        }
    }
}
