// Stand-in for the Unity engine (UnityEngine): Resources and assets. Resources.Load reads src/Resources (copied next
// to the program): a TextAsset from <path>.txt, a ScriptableObject from <path>.json, a prefab from <path>.json (or a
// blank placeholder named after the path, carrying the game script of that name), animation clips from
// Animation/Clips.json; any other asset is a blank one named after the path. Paths ignore case, as Unity's do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class Resources
    {
        static Dictionary<string, string> files;
        static string indexedRoot;
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static Dictionary<string, Type> typesByName;

        static string FindFile(string path, params string[] extensions)
        {
            if (files == null || indexedRoot != Player.ResourcesDir)
            {
                indexedRoot = Player.ResourcesDir;
                cache.Clear();
                files = new Dictionary<string, string>();
                if (Directory.Exists(indexedRoot))
                {
                    foreach (string file in Directory.GetFiles(indexedRoot, "*", SearchOption.AllDirectories))
                    {
                        string relative = Path.GetRelativePath(indexedRoot, file).Replace('\\', '/').ToLowerInvariant();
                        files[relative] = file;
                    }
                }
            }
            string key = path.Replace('\\', '/').Trim('/').ToLowerInvariant();
            foreach (string extension in extensions)
            {
                if (files.TryGetValue(key + extension, out string file))
                {
                    return file;
                }
            }
            return null;
        }

        static string LastSegment(string path)
        {
            return path.Replace('\\', '/').TrimEnd('/').Split('/').Last();
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string key = path.ToLowerInvariant() + "|" + (prefab ? "prefab" : type.FullName);
            FindFile(path);
            if (cache.TryGetValue(key, out Object cached) && cached != null)
            {
                return prefab && type != typeof(Object) && type != typeof(GameObject) ? Component((GameObject)cached, type) : cached;
            }
            Object asset;
            if (type == typeof(TextAsset))
            {
                string file = FindFile(path, ".txt", ".json", ".bytes");
                asset = file == null ? null : new TextAsset(File.ReadAllText(file)) { name = LastSegment(path) };
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                string file = FindFile(path, ".json");
                asset = file == null ? null : LoadScriptableObject(file, type, LastSegment(path));
            }
            else if (prefab)
            {
                string file = FindFile(path, ".json");
                asset = file == null ? Placeholder(LastSegment(path)) : Prefabs.Build(File.ReadAllText(file), LastSegment(path));
            }
            else if (type == typeof(AnimationClip))
            {
                asset = AnimationClip.Find(LastSegment(path));
            }
            else
            {
                asset = Blank(type, LastSegment(path));
            }
            if (asset != null)
            {
                cache[key] = asset;
            }
            return prefab && asset != null && type != typeof(Object) && type != typeof(GameObject) ? Component((GameObject)asset, type) : asset;
        }

        static Component Component(GameObject prefab, Type type)
        {
            return prefab.FindComponent(type) ?? Lenient.AddMissing(prefab, type);
        }

        static Object LoadScriptableObject(string file, Type type, string name)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            Serializer.ApplyDefaults(so);
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                Serializer.Populate(so, doc.RootElement, (p, t) => Load(p, t) ?? Blank(t, LastSegment(p)));
            }
            so.name = name;
            Engine.CallMessage(so, "Awake", null);
            Engine.CallMessage(so, "OnEnable", null);
            return so;
        }

        /// <summary>A blank asset (sprite, material, font …) named after its path.</summary>
        internal static Object Blank(Type type, string name)
        {
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
            {
                return null;
            }
            Object blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }

        /// <summary>A prefab with no JSON: an empty lenient object carrying the game script of the same name, if any.</summary>
        static GameObject Placeholder(string name)
        {
            GameObject go = new GameObject(name, true, true);
            Type script = TypeByName(name);
            if (script != null && typeof(MonoBehaviour).IsAssignableFrom(script) && !script.IsAbstract)
            {
                Engine.CreateComponent(go, script);
            }
            return go;
        }

        internal static Type TypeByName(string name)
        {
            if (typesByName == null)
            {
                typesByName = new Dictionary<string, Type>();
                foreach (Type t in typeof(Resources).Assembly.GetTypes().Where(t => typeof(Component).IsAssignableFrom(t)))
                {
                    typesByName[t.FullName] = t;
                    if (!typesByName.ContainsKey(t.Name) || t.Namespace == null)
                    {
                        typesByName[t.Name] = t;
                    }
                }
            }
            return typesByName.TryGetValue(name, out Type type) ? type : null;
        }
    }

    /// <summary>Builds a prefab template from its JSON: names, children, components and their inspector values.</summary>
    internal static class Prefabs
    {
        internal static GameObject Build(string json, string name)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                List<KeyValuePair<Component, JsonElement>> fields = new List<KeyValuePair<Component, JsonElement>>();
                GameObject root = Create(doc.RootElement, null, name, fields);
                foreach (KeyValuePair<Component, JsonElement> entry in fields)
                {
                    Serializer.Populate(entry.Key, entry.Value, (path, type) => Resolve(root, path, type));
                }
                List<GameObject> all = root.SelfAndDescendants(true).ToList();
                foreach (GameObject go in all)
                {
                    go.lenient = true;
                }
                foreach (GameObject go in all)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        Lenient.FillFields(c);
                    }
                }
                return root;
            }
        }

        static GameObject Create(JsonElement e, Transform parent, string name, List<KeyValuePair<Component, JsonElement>> fields)
        {
            GameObject go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : name, true, false);
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            if (e.TryGetProperty("active", out JsonElement active))
            {
                go.SetActiveQuietly(active.GetBoolean());
            }
            if (e.TryGetProperty("tag", out JsonElement tag))
            {
                go.tag = tag.GetString();
            }
            if (e.TryGetProperty("layer", out JsonElement layer))
            {
                go.layer = layer.GetInt32();
            }
            if (e.TryGetProperty("components", out JsonElement components))
            {
                foreach (JsonProperty c in components.EnumerateObject())
                {
                    Type type = Resources.TypeByName(c.Name);
                    if (type == null)
                    {
                        Console.Error.WriteLine("[Resources] unknown component " + c.Name);
                        continue;
                    }
                    Component component = go.FindComponent(type) ?? Engine.CreateComponent(go, type);
                    fields.Add(new KeyValuePair<Component, JsonElement>(component, c.Value.Clone()));
                }
            }
            if (e.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray())
                {
                    Create(child, go.transform, "GameObject", fields);
                }
            }
            return go;
        }

        static Object Resolve(GameObject root, string path, Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Transform found = root.transform.Find(path);
                if (found != null)
                {
                    if (type == typeof(GameObject))
                    {
                        return found.gameObject;
                    }
                    return found.gameObject.FindComponent(type) ?? (type.IsAbstract ? null : Engine.CreateComponent(found.gameObject, type));
                }
                return Resources.Load(path, type);
            }
            return Resources.Load(path, type) ?? Resources.Blank(type, path.Split('/').Last());
        }
    }

    public class TextAsset : Object
    {
        readonly string content;

        public TextAsset(string text)
        {
            content = text;
        }

        public string text
        {
            get { return content; }
        }

        public byte[] bytes
        {
            get { return System.Text.Encoding.UTF8.GetBytes(content); }
        }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Sprite : Object
    {
        Sprite()
        {
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite();
        }
    }

    public sealed class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Shader shader;
        public Texture mainTexture { get; set; }
        public Color color = Color.white;

        public Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

    }

    public sealed class Font : Object
    {
    }

    public sealed class AudioClip : Object
    {
        public float length;
    }

    public class Motion : Object
    {
    }

    public sealed class AnimationClip : Motion
    {
        static Dictionary<string, AnimationClip> clips;
        public float length;
        public bool isLooping;
        internal List<AnimationEvent> events = new List<AnimationEvent>();

        /// <summary>The clip data: src/Resources/Animation/Clips.json, { "clip": { "length", "loop", "events": [ { "time", "functionName" } ] } }.</summary>
        internal static Dictionary<string, AnimationClip> All()
        {
            if (clips == null)
            {
                clips = new Dictionary<string, AnimationClip>();
                TextAsset data = Resources.Load<TextAsset>("Animation/Clips");
                if (data != null)
                {
                    using (JsonDocument doc = JsonDocument.Parse(data.text))
                    {
                        foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                        {
                            AnimationClip clip = new AnimationClip { name = p.Name };
                            clip.length = p.Value.TryGetProperty("length", out JsonElement length) ? length.GetSingle() : 0f;
                            clip.isLooping = p.Value.TryGetProperty("loop", out JsonElement loop) && loop.GetBoolean();
                            if (p.Value.TryGetProperty("events", out JsonElement events))
                            {
                                foreach (JsonElement e in events.EnumerateArray())
                                {
                                    clip.events.Add(new AnimationEvent { time = e.GetProperty("time").GetSingle(), functionName = e.GetProperty("functionName").GetString() });
                                }
                            }
                            clips[p.Name] = clip;
                        }
                    }
                }
            }
            return clips;
        }

        internal static AnimationClip Find(string name)
        {
            return All().TryGetValue(name, out AnimationClip clip) ? clip : null;
        }
    }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips
        {
            get { return AnimationClip.All().Values.ToArray(); }
        }
    }
}
