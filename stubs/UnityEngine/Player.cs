// Stand-in for the Unity player (the host program): it holds the scenes' root objects, loads the first scene, runs
// frames and reads typed commands from standard input, one a line:
//   click PATH       invoke the Button's onClick (PATH: the object's path from its root, or its end, e.g. a name;
//                    buttons that share a name are told apart by their label's text)
//   key NAME         a KeyCode down for one frame
//   slide PATH VALUE set a Slider's value
//   wait SECONDS     run that many seconds of frames
//   show [PATH]      print the active objects with their texts, buttons and slider values
//   quit             end the program
// Each command runs one frame after it. End of input quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        public static TextWriter Out = Console.Out;
        public static string SaveDir = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SAVE_DIR"))
            ? Path.Combine(Directory.GetCurrentDirectory(), "save")
            : Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
        public static string ResourcesDir = Path.Combine(AppContext.BaseDirectory, "Resources");

        static bool running;

        /// <summary>The scenes: each root object's name, tag and components, as the code expects to find them.</summary>
        static readonly Dictionary<string, string[][]> scenes = new Dictionary<string, string[][]>
        {
            {
                "StartScene", new[]
                {
                    new[] { "Main Camera", "MainCamera", "Camera" },
                    new[] { "Canvas", "Untagged", "Canvas", "StartSceneView" },
                    new[] { "GoldChecker", "Untagged", "GoldChecker" },
                    new[] { "UmengManager", "Untagged", "UmengManager" },
                    new[] { "MessengerHelper", "Untagged", "MessengerHelper" },
                    new[] { "StorySystem", "Untagged", "StorySystem" },
                }
            },
            {
                "HomeScene", new[]
                {
                    new[] { "Main Camera", "MainCamera", "Camera" },
                    new[] { "HomeSceneManager", "Untagged", "HomeSceneManager" },
                    new[] { "UIRoot", "UIRoot", "Canvas" },
                }
            },
            {
                "FightScene", new[]
                {
                    new[] { "Main Camera", "MainCamera", "Camera", "CameraManager", "CameraMove_FixedPoint" },
                    new[] { "BGRoot", "BGRoot" },
                    new[] { "UIRoot", "UIRoot", "Canvas" },
                    new[] { "FightSceneManager", "Untagged", "FightSceneManager", "CharacterLoader_Normal" },
                }
            },
        };

        /// <summary>As Unity loads a scene: every object and component exists before the first Awake.</summary>
        static void BuildScene(string scene)
        {
            List<GameObject> built = new List<GameObject>();
            foreach (string[] root in scenes[scene])
            {
                GameObject go = new GameObject(root[0], false, true);
                go.SetActiveQuietly(false);
                go.tag = root[1];
                foreach (string typeName in root.Skip(2))
                {
                    Type type = Resources.TypeByName(typeName);
                    if (type != null)
                    {
                        go.AddComponent(type);
                    }
                }
                built.Add(go);
            }
            foreach (GameObject go in built)
            {
                go.SetActive(true);
            }
        }

        public static void Main(string[] args)
        {
            Boot();
            string line;
            while (running && (line = Console.In.ReadLine()) != null)
            {
                Out.WriteLine("> " + line);
                Execute(line);
            }
            Quit();
        }

        /// <summary>Loads the first scene and runs its first frame.</summary>
        public static void Boot()
        {
            running = true;
            Engine.buildScene = BuildScene;
            Engine.LoadSceneNow(SceneManagement.SceneManager.sceneNames[0]);
            Engine.Frame();
        }

        public static void Quit()
        {
            if (running)
            {
                running = false;
                Engine.Broadcast("OnApplicationQuit", null);
                Out.WriteLine("[Player] quit");
            }
        }

        /// <summary>Runs one typed command, then one frame.</summary>
        public static void Execute(string line)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            string argument = string.Join(" ", words.Skip(1));
            switch (words[0])
            {
                case "click":
                    Click(argument);
                    break;
                case "key":
                    if (Enum.TryParse(argument, true, out KeyCode key))
                    {
                        Engine.keysDown.Add(key);
                    }
                    else
                    {
                        Out.WriteLine("no key " + argument);
                    }
                    break;
                case "slide":
                    Slide(string.Join(" ", words.Skip(1).Take(words.Length - 2)), words.Last());
                    break;
                case "wait":
                    int frames = (int)Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) / Engine.Step);
                    for (int i = 1; i < frames && running; i++)
                    {
                        Engine.Frame();
                    }
                    break;
                case "show":
                    Show(argument);
                    break;
                case "quit":
                    Quit();
                    return;
                default:
                    Out.WriteLine("unknown command: " + words[0] + " (click, key, slide, wait, show, quit)");
                    return;
            }
            if (running)
            {
                Engine.Frame();
            }
        }

        /// <summary>Objects with a T at PATH, else (for buttons with the same name) those whose label reads PATH.</summary>
        static List<T> Find<T>(string path) where T : Component
        {
            List<GameObject> candidates = Engine.SceneObjects().Where(go => go.activeInHierarchy && go.FindComponent(typeof(T)) != null).ToList();
            List<GameObject> found = candidates.Where(go => go.transform.Path() == path || go.transform.Path().EndsWith("/" + path)).ToList();
            if (found.Count == 0)
            {
                found = candidates.Where(go => Label(go) == path).ToList();
            }
            return found.Select(go => (T)go.FindComponent(typeof(T))).ToList();
        }

        static string Label(GameObject go)
        {
            Text text = go.SelfAndDescendants(false).Select(o => o.FindComponent(typeof(Text)) as Text).FirstOrDefault(t => t != null);
            return text == null ? null : text.text;
        }

        static T FindOne<T>(string path) where T : Component
        {
            List<T> found = Find<T>(path);
            if (found.Count != 1)
            {
                Out.WriteLine(found.Count == 0
                    ? "no active " + typeof(T).Name + " at " + path
                    : path + " is ambiguous: " + string.Join(", ", found.Select(c => c.transform.Path())));
                return null;
            }
            return found[0];
        }

        static void Click(string path)
        {
            Button button = FindOne<Button>(path);
            if (button == null)
            {
                return;
            }
            if (!Clickable(button))
            {
                Out.WriteLine(path + " is not interactable");
                return;
            }
            try
            {
                button.OnPointerClick(new EventSystems.PointerEventData());
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>A click reaches a button that is enabled and interactable, unless none of its graphics takes rays.</summary>
        static bool Clickable(Button button)
        {
            Graphic[] graphics = button.GetComponents<Graphic>();
            bool blocked = graphics.Length > 0 && graphics.All(g => !g.raycastTarget || !g.enabled);
            return button.enabled && button.interactable && !blocked;
        }

        static void Slide(string path, string value)
        {
            Slider slider = FindOne<Slider>(path);
            if (slider != null)
            {
                try
                {
                    slider.value = float.Parse(value, CultureInfo.InvariantCulture);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        static void Show(string path)
        {
            IEnumerable<GameObject> tops = string.IsNullOrEmpty(path)
                ? Engine.Roots().Where(go => go.activeInHierarchy)
                : Engine.SceneObjects().Where(go => go.activeInHierarchy && (go.transform.Path() == path || go.transform.Path().EndsWith("/" + path)));
            foreach (GameObject go in tops)
            {
                Print(go, 0);
            }
        }

        static void Print(GameObject go, int depth)
        {
            string line = new string(' ', depth * 2) + go.name;
            foreach (Component c in go.components)
            {
                if (c is Text text)
                {
                    line += " \"" + text.text + "\"";
                }
                else if (c is Button button)
                {
                    line += Clickable(button) ? " [button]" : " [button, not interactable]";
                }
                else if (c is Slider slider)
                {
                    line += " slider=" + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
                }
            }
            Out.WriteLine(line);
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Print(child.gameObject, depth + 1);
                }
            }
        }
    }
}
