using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Pools prefab instances by Resources path: objects returned to the pool are deactivated and
    /// handed out again by the next request for the same path.
    /// </summary>
    public class ResourceManager : Singleton<ResourceManager>
    {
        private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();
        private Dictionary<GameObject, string> pathOfObject = new Dictionary<GameObject, string>();

        /// <summary>
        /// Destroys the objects waiting in the pool and forgets every pooled object.
        /// </summary>
        public void ClearPool()
        {
            foreach (List<GameObject> objects in pool.Values)
            {
                foreach (GameObject go in objects)
                {
                    if (go != null)
                    {
                        UnityEngine.Object.Destroy(go);
                    }
                }
            }
            pool.Clear();
            pathOfObject.Clear();
        }

        /// <summary>
        /// Takes a pooled object of this path, or makes one from the prefab, adds componentType when
        /// the object lacks it and calls PoolObject.InitOnce on a new object. A reused object is
        /// taken out of its last parent (worldPositionStays as in Transform.SetParent). keepType is
        /// not used by this pool.
        /// </summary>
        public GameObject GetObjectFromPool(string path, bool autoActive, int keepType, Type componentType, bool worldPositionStays = true)
        {
            GameObject go = null;
            List<GameObject> objects;
            if (pool.TryGetValue(path, out objects))
            {
                // Objects destroyed with their scene or parent are skipped.
                objects.RemoveAll(o => o == null);
                if (objects.Count > 0)
                {
                    go = objects[objects.Count - 1];
                    objects.RemoveAt(objects.Count - 1);
                    go.transform.SetParent(null, worldPositionStays);
                }
            }

            bool isNew = go == null;
            if (isNew)
            {
                go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path));
                pathOfObject[go] = path;
            }
            if (componentType != null && go.GetComponent(componentType) == null)
            {
                go.AddComponent(componentType);
            }
            PoolObject poolObject = go.GetComponent<PoolObject>();
            if (poolObject != null)
            {
                if (isNew)
                {
                    poolObject.InitOnce();
                }
                poolObject.isPooled = false;
            }
            go.SetActive(autoActive);
            return go;
        }

        /// <summary>
        /// Deactivates the object and keeps it for the next request of its path. The flag is
        /// accepted for the callers and not used by this pool.
        /// </summary>
        public void ReturnObjectToPool(GameObject go, bool flag = false)
        {
            PoolObject poolObject = go.GetComponent<PoolObject>();
            if (poolObject != null)
            {
                poolObject.isPooled = true;
            }
            go.SetActive(false);

            string path;
            if (pathOfObject.TryGetValue(go, out path))
            {
                List<GameObject> objects;
                if (!pool.TryGetValue(path, out objects))
                {
                    objects = new List<GameObject>();
                    pool.Add(path, objects);
                }
                if (!objects.Contains(go))
                {
                    objects.Add(go);
                }
            }
        }
    }
}
