// Stand-in for the Unity engine (UnityEngine): the engine's components and services that the game calls. Rendering,
// physics, particles and cameras hold values and compute nothing that no job reads; audio and URLs are logged;
// the Animator plays clip data and sends its events; PlayerPrefs persist to a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Debug
    {
        public static void Log(object message)
        {
            Player.Out.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Player.Out.WriteLine("[Warning] " + message);
        }

        public static void LogError(object message)
        {
            Player.Out.WriteLine("[Error] " + message);
        }

        public static void LogException(Exception exception)
        {
            Engine.Report(exception);
        }

    }

    public class Application
    {
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(Player.SaveDir);
                return Player.SaveDir;
            }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("[Application] OpenURL " + url);
        }

        public static void Quit()
        {
            Player.Quit();
        }
    }

    public sealed class Screen
    {
        public static int width
        {
            // Width and height are fixed at 1920 by 1080 here, where Unity reports the real window
            // or display size.
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }

        public static int sleepTimeout { get; set; }
    }

    public class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>Kept in PlayerPrefs.json under Application.persistentDataPath, written on every change.</summary>
    public class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string loadedFrom;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            // Each Set, DeleteKey and DeleteAll writes the whole file at once, while Unity keeps
            // changes in memory and writes them on Save or when the application quits.
            Values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // Any stored number is accepted and truncated toward zero by the cast, so a stored 2.9
            // reads as 2.
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? (int)v.GetDouble() : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }
    }

    public class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            // GetKeyDown and GetKey read the same set here, while Unity tells a key's first
            // pressed frame apart from it being held; mouse and touch input always read as
            // nothing.
            return Engine.keysDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static int touchCount
        {
            get { return 0; }
        }
    }

    public enum KeyCode
    {
        None,
        Backspace,
        Tab,
        Return,
        Escape,
        Space,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9
    }

    public enum Space
    {
        World,
        Self
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public sealed class Camera : Behaviour
    {
        public float aspect = 16f / 9f;
        public float orthographicSize = 5f;
        public bool orthographic = true;

        public static Camera main
        {
            get
            {
                Camera[] cameras = FindObjectsOfType<Camera>();
                // With no camera tagged MainCamera this falls back to the first camera found,
                // where Unity returns null.
                return cameras.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cameras.FirstOrDefault();
            }
        }

        public int pixelWidth
        {
            get { return Screen.width; }
        }

        public int pixelHeight
        {
            get { return Screen.height; }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Only an orthographic, unrotated camera is modelled: with orthographicSize 5 and
            // height 1080 one unit is 108 pixels, so a point 1 unit right of the camera lands at x
            // 960 + 108 = 1068; Unity also applies rotation and perspective.
            float unit = pixelHeight / (2f * orthographicSize);
            Vector3 p = position - transform.position;
            return new Vector3(pixelWidth / 2f + p.x * unit, pixelHeight / 2f + p.y * unit, p.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public int sortingOrder;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public Material material { get; set; } = new Material();
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }

    public sealed class ParticleSystem : Component
    {
        float mainDuration = 1f;
        bool mainLoop;
        bool playing;

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float duration
            {
                get { return system.mainDuration; }
                set { system.mainDuration = value; }
            }

            public bool loop
            {
                get { return system.mainLoop; }
                set { system.mainLoop = value; }
            }
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public bool isPlaying
        {
            get { return playing; }
        }

        public bool isStopped
        {
            get { return !playing; }
        }

        public void Play()
        {
            playing = true;
        }

        public void Play(bool withChildren)
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }

        public void Stop(bool withChildren)
        {
            playing = false;
        }

        /// <summary>
        /// Does nothing here; Unity advances the particles by t seconds.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart)
        {
        }
    }

    public struct ParticleCollisionEvent
    {
        public Vector3 intersection;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public sealed class CharacterController : Collider
    {
        public bool SimpleMove(Vector3 speed)
        {
            // Moves along every axis, y included, with no gravity or collision and always reports
            // true; Unity's SimpleMove ignores y, applies gravity and returns whether the
            // controller is grounded.
            transform.position += speed * Time.deltaTime;
            return true;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        /// <summary>
        /// Forces and torques are ignored, so velocity changes only when it is set directly.
        /// </summary>
        public void AddForce(Vector3 force)
        {
        }

        public void AddTorque(Vector3 torque)
        {
        }
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        public void AddForce(Vector2 force)
        {
        }

        public void AddTorque(float torque)
        {
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // Always an empty hit, which converts to false, and the non-alloc variant always
            // reports 0 hits, so no raycast ever finds anything.
            return new RaycastHit2D();
        }

        public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance)
        {
            return 0;
        }
    }

    [Serializable]
    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public int value;

        public static int NameToLayer(string layerName)
        {
            // An unknown name is added and given the next index, where Unity returns -1 for a
            // layer that is not defined.
            if (!names.Contains(layerName))
            {
                names.Add(layerName);
            }
            return names.IndexOf(layerName);
        }

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }
    }

    /// <summary>Plays clip data: each event is sent at its time to the scripts on the Animator's object.</summary>
    public class Animator : Behaviour
    {
        static readonly RuntimeAnimatorController controller = new RuntimeAnimatorController { name = "Controller" };
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        AnimationClip current;
        float elapsed;
        int nextEvent;

        public float speed { get; set; } = 1f;
        /// <summary>
        /// Every Animator starts with one shared controller, where Unity gives null until one is
        /// assigned.
        /// </summary>
        public RuntimeAnimatorController runtimeAnimatorController { get; set; } = controller;

        /// <summary>Plays the state's clip from its start, and logs it.</summary>
        public void Play(string stateName)
        {
            Debug.Log("[Animator] " + transform.root.name + " plays " + stateName);
            current = AnimationClip.Find(stateName);
            elapsed = 0f;
            nextEvent = 0;
            if (current != null)
            {
                Advance(0f);
            }
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        internal void Advance(float delta)
        {
            AnimationClip clip = current;
            if (clip == null)
            {
                return;
            }
            elapsed += delta * speed;
            while (clip == current && nextEvent < clip.events.Count && clip.events[nextEvent].time <= elapsed + 1e-5f)
            {
                AnimationEvent e = clip.events[nextEvent++];
                // Each event's function is called by name with no argument, and a missing receiver
                // is skipped silently, where Unity logs an error for an event with no receiver.
                gameObject.SendMessage(e.functionName, null, SendMessageOptions.DontRequireReceiver);
            }
            if (clip == current && elapsed >= clip.length)
            {
                if (clip.isLooping && clip.length > 0)
                {
                    elapsed -= clip.length;
                    nextEvent = 0;
                }
                else
                {
                    current = null;
                }
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;

        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            playing = clip != null;
            Debug.Log("[Audio] play " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            if (playing)
            {
                Debug.Log("[Audio] stop " + clip.name);
            }
            playing = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("[Audio] tone " + (oneShot == null ? "nothing" : oneShot.name));
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];

        public float Evaluate(float time)
        {
            if (keys.Length == 0)
            {
                return 0f;
            }
            if (time <= keys[0].time)
            {
                return keys[0].value;
            }
            // Interpolates linearly between neighbouring keys and clamps outside them; Unity
            // follows each key's tangents, so values between keys can differ. Keys (0, 0) and (1,
            // 10) give 2.5 at time 0.25.
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    float t = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, t);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
    }

    public class GUI
    {
        public static bool Button(Rect position, string text)
        {
            // Nothing is drawn and no click is reported, so every button reads as not pressed.
            return false;
        }

        public static void Label(Rect position, string text)
        {
        }
    }

    public sealed class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return false;
        }
    }

    public class UnassignedReferenceException : Exception
    {
        public UnassignedReferenceException(string message) : base(message)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class HideInInspector : Attribute
    {
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public class SceneManager
    {
        internal static readonly string[] sceneNames = { "StartScene", "HomeScene", "FightScene" };

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }

        /// <summary>As in Unity, the scene is loaded at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }

    }
}

namespace UnityEngine.Networking
{
    internal static class NetworkingNamespace
    {
    }
}
