// Stand-in for the Unity engine (UnityEngine): the player loop. A fixed step of 1/30 s of game time a frame:
// Start, Update, animators, coroutines and invokes, LateUpdate, then deferred destroys and scene loads. Scripts'
// messages are found by reflection, as Unity does. An exception in one callback is logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float Step = 1f / 30f;
        internal static double time;
        internal static double unscaledTime;
        internal static int frameCount;
        internal static float timeScale = 1f;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Animator> animators = new List<Animator>();
        static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static readonly HashSet<string> reported = new HashSet<string>();

        internal static string activeScene = "";
        internal static int activeSceneIndex;
        static string pendingScene;

        /// <summary>The host's part: builds the root objects of a scene by name (Player.cs).</summary>
        internal static Action<string> buildScene;

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float repeat;
        }

        // ---- scene membership ----

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject root in roots.ToArray())
            {
                foreach (GameObject go in root.SelfAndDescendants(true))
                {
                    yield return go;
                }
            }
        }

        internal static IEnumerable<GameObject> Roots()
        {
            return roots.ToArray();
        }

        // ---- components and life cycle ----

        internal static Component CreateComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            Serializer.ApplyDefaults(c);
            if (go.lenient)
            {
                Lenient.FillFields(c);
            }
            if (c is MonoBehaviour mb && !go.isAsset)
            {
                behaviours.Add(mb);
            }
            if (c is Animator animator && !go.isAsset)
            {
                animators.Add(animator);
            }
            return c;
        }

        /// <summary>Registers the components of a freshly built or cloned object with the loop (no messages yet).</summary>
        internal static void Register(GameObject go)
        {
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour mb && !behaviours.Contains(mb))
                {
                    behaviours.Add(mb);
                }
                if (c is Animator animator && !animators.Contains(animator))
                {
                    animators.Add(animator);
                }
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy)
            {
                Wake(mb);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                CallMessage(mb, "Awake", null);
            }
            if (mb.enabled && !mb.enableCalled && !mb.isDestroyed && mb.gameObject.activeInHierarchy)
            {
                mb.enableCalled = true;
                CallMessage(mb, "OnEnable", null);
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            if (mb.enableCalled)
            {
                mb.enableCalled = false;
                CallMessage(mb, "OnDisable", null);
            }
        }

        /// <summary>Runs Awake/OnEnable or OnDisable after an object's activeInHierarchy may have changed.</summary>
        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            bool isActive = go.activeInHierarchy;
            if (wasActive == isActive)
            {
                return;
            }
            if (isActive)
            {
                foreach (GameObject child in go.SelfAndDescendants(false).ToArray())
                {
                    foreach (MonoBehaviour mb in child.components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (child.activeInHierarchy)
                        {
                            Wake(mb);
                        }
                    }
                }
            }
            else
            {
                foreach (GameObject child in DescendantsThatWereActive(go))
                {
                    foreach (MonoBehaviour mb in child.components.OfType<MonoBehaviour>().ToArray())
                    {
                        Disable(mb);
                        StopCoroutines(mb, null);
                    }
                }
            }
        }

        static IEnumerable<GameObject> DescendantsThatWereActive(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(go, list);
            return list;
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            if (go != null && (go.activeSelf || list.Count == 0))
            {
                list.Add(go);
                foreach (Transform child in go.transform.children.ToArray())
                {
                    Collect(child.gameObject, list);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
            {
                if (mb.enabled)
                {
                    Wake(mb);
                }
                else
                {
                    Disable(mb);
                }
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, double>(obj, time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.isDestroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    go.SetActive(false);
                }
                foreach (GameObject child in go.SelfAndDescendants(true).ToArray())
                {
                    foreach (Component c in child.components.ToArray())
                    {
                        DestroyComponent(c);
                    }
                    child.isDestroyed = true;
                }
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                }
                roots.Remove(go);
            }
            else if (obj is Component component)
            {
                // A Transform is skipped here with no message at all; Unity refuses to destroy a
                // Transform too, but it logs an error saying to destroy the game object instead.
                if (component is Transform)
                {
                    return;
                }
                if (component is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
                {
                    Disable(mb);
                }
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
            }
            else
            {
                obj.isDestroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                Disable(mb);
                StopCoroutines(mb, null);
                invocations.RemoveAll(i => i.owner == mb);
                if (mb.awoken)
                {
                    CallMessage(mb, "OnDestroy", null);
                }
                behaviours.Remove(mb);
            }
            if (c is Animator animator)
            {
                animators.Remove(animator);
            }
            c.isDestroyed = true;
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine, methodName);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == owner && (which == null || which(c))).ToArray())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    moved = false;
                    co.stack.Clear();
                }
                if (!moved)
                {
                    if (co.stack.Count > 0)
                    {
                        co.stack.Pop();
                    }
                    if (co.stack.Count == 0)
                    {
                        co.done = true;
                        coroutines.Remove(co);
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitingFor = current;
                co.yieldFrame = frameCount;
                if (current is WaitForSeconds wait)
                {
                    co.resumeTime = time + wait.seconds;
                }
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            object w = co.waitingFor;
            if (w is Coroutine other)
            {
                return other.done;
            }
            if (w is WaitForSeconds)
            {
                return time >= co.resumeTime - 1e-6;
            }
            // Every yielded value other than a Coroutine or WaitForSeconds, null included, resumes
            // on the next frame's coroutine pass after Update; in Unity a WaitForEndOfFrame
            // instead resumes late in the same frame and a WaitForFixedUpdate after the next
            // physics step.
            return frameCount > co.yieldFrame;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && Ready(co))
                {
                    Advance(co);
                }
                if (co.done)
                {
                    coroutines.Remove(co);
                }
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { owner = owner, method = method, due = time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invocations.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invocations.Any(i => i.owner == owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in invocations.ToArray())
            {
                if (!invocations.Contains(inv) || inv.due > time + 1e-6)
                {
                    continue;
                }
                if (inv.owner.isDestroyed)
                {
                    invocations.Remove(inv);
                    continue;
                }
                if (inv.repeat > 0)
                {
                    inv.due += inv.repeat;
                }
                else
                {
                    invocations.Remove(inv);
                }
                if (!CallMessage(inv.owner, inv.method, null))
                {
                    Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
                }
            }
        }

        // ---- messages ----

        static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (!methodCache.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod)
                        .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                }
                methodCache[key] = method;
            }
            return method;
        }

        /// <summary>Calls a message method by name (private too), with the value when it takes one.</summary>
        internal static bool CallMessage(object target, string name, object value)
        {
            MethodInfo method = FindMethod(target.GetType(), name);
            if (method == null)
            {
                return false;
            }
            try
            {
                object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
                object result = method.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb)
                {
                    StartCoroutine(mb, routine, name);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return true;
        }

        internal static void Report(Exception e)
        {
            string where = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim() ?? "";
            string message = e.GetType().Name + ": " + e.Message;
            if (reported.Add(message + where))
            {
                Player.Out.WriteLine("[Exception] " + message + " " + where);
                Console.Error.WriteLine(e);
            }
        }

        internal static void Broadcast(string message, object value)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.isDestroyed && mb.gameObject.activeInHierarchy)
                {
                    CallMessage(mb, message, value);
                }
            }
        }

        // ---- the frame ----

        internal static void Frame()
        {
            frameCount++;
            time += Step * timeScale;
            unscaledTime += Step;

            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.started && !mb.isDestroyed && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    CallMessage(mb, "Start", null);
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && !mb.isDestroyed && mb.isActiveAndEnabled)
                {
                    CallMessage(mb, "Update", null);
                }
            }
            foreach (Animator animator in animators.ToArray())
            {
                if (!animator.isDestroyed && animator.isActiveAndEnabled)
                {
                    animator.Advance(Step * timeScale);
                }
            }
            RunInvokes();
            RunCoroutines();
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && !mb.isDestroyed && mb.isActiveAndEnabled)
                {
                    CallMessage(mb, "LateUpdate", null);
                }
            }
            EndOfFrame();
            keysDown.Clear();
        }

        static void EndOfFrame()
        {
            foreach (KeyValuePair<Object, double> entry in destroyQueue.ToArray())
            {
                if (entry.Value <= time + 1e-6)
                {
                    destroyQueue.Remove(entry);
                    if (!entry.Key.isDestroyed)
                    {
                        DestroyNow(entry.Key);
                    }
                }
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadSceneNow(scene);
            }
        }

        internal static void RequestScene(string scene)
        {
            pendingScene = scene;
        }

        internal static void LoadSceneNow(string scene)
        {
            foreach (GameObject root in roots.ToArray())
            {
                if (!root.keptAcrossScenes)
                {
                    DestroyNow(root);
                }
            }
            activeScene = scene;
            activeSceneIndex = Array.IndexOf(SceneManagement.SceneManager.sceneNames, scene);
            Debug.Log("[Scene] loaded " + scene);
            buildScene?.Invoke(scene);
            Broadcast("OnLevelWasLoaded", activeSceneIndex);
        }

    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool enableCalled;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = null;
            for (Type t = GetType(); t != null && method == null; t = t.BaseType)
            {
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (value == null ? 0 : 1));
            }
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)method.Invoke(this, value == null ? null : new[] { value });
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutines(this, c => c.methodName == methodName);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.StopCoroutines(this, c => c == routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutines(this, c => c.root == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this, null);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Invoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Engine.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }

        public bool IsInvoking()
        {
            return Engine.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.IsInvoking(this, methodName);
        }

    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal int yieldFrame;
        internal double resumeTime;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            root = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        double until = -1;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (until < 0)
                {
                    until = Engine.unscaledTime + waitTime;
                }
                if (Engine.unscaledTime >= until - 1e-6)
                {
                    until = -1;
                    return false;
                }
                return true;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !predicate(); }
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return predicate(); }
        }
    }

    public class Time
    {
        /// <summary>
        /// The frame time is always the fixed step of 1/30 s times timeScale. Unity instead
        /// measures the real time the last frame took, so a frame here counts as 1/30 s however
        /// long it ran.
        /// </summary>
        public static float deltaTime
        {
            get { return Engine.Step * Engine.timeScale; }
        }

        /// <summary>
        /// This returns deltaTime unchanged, because every frame here has the same length; Unity
        /// smooths its measured frame times over several frames.
        /// </summary>
        public static float smoothDeltaTime
        {
            get { return deltaTime; }
        }

        /// <summary>
        /// This is always the fixed 1/30 s step, whatever timeScale is; Unity measures it from the
        /// real time that passed.
        /// </summary>
        public static float unscaledDeltaTime
        {
            get { return Engine.Step; }
        }

        public static float time
        {
            get { return (float)Engine.time; }
        }

        public static float unscaledTime
        {
            get { return (float)Engine.unscaledTime; }
        }

        /// <summary>
        /// This counts fixed steps of game time, so it is always the same as unscaledTime. In Unity
        /// it is the wall-clock time since the player started, and it keeps running even when no
        /// frames pass.
        /// </summary>
        public static float realtimeSinceStartup
        {
            get { return (float)Engine.unscaledTime; }
        }

        public static int frameCount
        {
            get { return Engine.frameCount; }
        }

        public static float timeScale
        {
            get { return Engine.timeScale; }
            set { Engine.timeScale = Math.Max(0f, value); }
        }
    }
}
