using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CyreLor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
    /// <summary>
    /// One run of a scene: resets the engine, builds the scene (Player.&lt;Name&gt;Scene.Build),
    /// loads the profile from the save folder and runs a frame; Execute plays one command.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// Shared by all sessions and emptied when a new session starts.
        /// </summary>
        public static readonly List<string> Log = new List<string>();

        static Session()
        {
            // Subscribed once per process, so each new Session does not add another handler.
            EngineHost.LogWritten += Log.Add;
        }

        public string SaveDir { get; }

        public Session(string scene, string platform = null, string saveDir = null, int seed = 0)
        {
            // Everything global is reset before the scene is built, so nothing remains from an
            // earlier session. The seed, 0 by default, makes runs repeatable.
            EngineHost.Reset();
            StaticContainer.Clear();
            PhotonServer.Reset();
            Log.Clear();
            UnityEngine.Random.InitState(seed);
            // Without a folder, each session gets a new empty temp folder and so a fresh profile.
            // A given folder is reused, so a run can continue a saved profile.
            SaveDir = Path.GetFullPath(saveDir ?? Path.Combine(Path.GetTempPath(), "cyrelor-" + Guid.NewGuid().ToString("N")));
            Directory.CreateDirectory(SaveDir);
            // Set before the scene is built and the profile read, so data files resolve into this
            // folder.
            EngineHost.PersistentDataPath = SaveDir;
            // The platform name is case-insensitive. An unknown name throws.
            if (platform != null) EngineHost.Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform, true);
            // "farm" becomes Player.FarmScene. The scene name must not be empty.
            string name = "Player." + char.ToUpperInvariant(scene[0]) + scene.Substring(1) + "Scene";
            // The lookup ignores case and takes the first type in any loaded assembly that has a
            // Build method. BattleObjectsScene has only Add, so "battleObjects" is not a scene.
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(name, false, true)).FirstOrDefault(x => x?.GetMethod("Build") != null);
            if (type == null) throw new ArgumentException("No scene " + scene);
            // Exceptions from Build arrive wrapped in a TargetInvocationException.
            type.GetMethod("Build").Invoke(null, new object[] { this });
            // The profile is read from the save folder on first use: before the first frame.
            StaticType.ProfileCommon.Instance<IProfileCommon>().GetDatas<DataCollection>(ReferenceType.Resources);
            // One frame runs so that the first screen exists before the first command.
            EngineHost.RunFrame();
        }

        #region Commands
        /// <summary>
        /// Runs one command line and returns what it printed: its own answer, then the lines of
        /// the screen that went (-) and came (+).
        /// </summary>
        public string Execute(string commandLine)
        {
            // Blank lines and lines starting with # do nothing and run no frame.
            string[] words = commandLine.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return "";
            // screen lists the whole screen and runs no frame.
            if (words[0] == "screen") return string.Join("", Screen().Select(x => x + "\n"));
            var before = Screen();
            string answer = null;
            switch (words[0])
            {
                case "click":
                    // A missing argument throws IndexOutOfRangeException. Program reports it and
                    // goes on.
                    var target = Find(words[1]);
                    // A target that is missing, inactive or not interactable is refused instead of
                    // clicked.
                    if (target == null || !target.activeInHierarchy || (target.GetComponent<Selectable>() != null && !target.GetComponent<Selectable>().interactable)) answer = "not clickable: " + words[1];
                    else EngineHost.Click(target);
                    break;
                case "drop": EngineHost.Drop(Find(words[1]), Find(words[2])); break;
                case "touch": EngineHost.TriggerEnter(Find(words[1]), Find(words[2])); break;
                case "mousedown": EngineHost.MouseDown(Find(words[1])); break;
                case "key":
                    bool down = words[2] == "down";
                    ButtonKey key;
                    // Unknown key names are ignored without an answer. Any word other than "down"
                    // means up.
                    if (Enum.TryParse(words[1], out key)) EngineHost.SetButton(words[1], down);
                    break;
                // The optional third number defaults to -1.
                case "mouse": EngineHost.SetMouse(new Vector3(Number(words[1]), Number(words[2])), words.Length > 3 ? int.Parse(words[3]) : -1); break;
                case "scroll": EngineHost.SetScroll(Number(words[1])); break;
                // "ads" without "skip" falls through to unknown command.
                case "ads" when words.Length > 1 && words[1] == "skip": AdScreen.SkipNext(); break;
                case "wait": EngineHost.Run(Number(words[1])); break;
                case "pause": EngineHost.Pause(true); break;
                case "resume": EngineHost.Pause(false); break;
                case "net": answer = PhotonServer.Command(string.Join(" ", words.Skip(1))); break;
                case "send":
                    // One word can give several arguments: an object path gives the object and all
                    // its components.
                    StaticContainer.Get((StaticType)Enum.Parse(typeof(StaticType), words[1])).Reaction((Message)Enum.Parse(typeof(Message), words[2]), words.Skip(3).SelectMany(Argument).ToArray());
                    break;
                default: answer = "unknown command: " + words[0]; break;
            }
            // wait runs time itself. Every other command, even an unknown one, then runs exactly
            // one frame.
            if (words[0] != "wait") EngineHost.RunFrame();
            var after = Screen();
            var text = new StringBuilder();
            if (answer != null) text.AppendLine(answer);
            // Except compares as sets. Repeated lines collapse, and a line that only changes how
            // often it appears is not reported.
            foreach (var line in before.Except(after)) text.AppendLine("- " + line);
            foreach (var line in after.Except(before)) text.AppendLine("+ " + line);
            return text.ToString();
        }

        /// <summary>
        /// The object at a path of names from a root ("Canvas/WindowSilo/btnUpgrade"), active or
        /// not; null when there is none.
        /// </summary>
        public GameObject Find(string path)
        {
            // Each level takes the first child with that name. The first name must be a scene
            // root, so a leading "/" finds nothing.
            string[] names = path.Split('/');
            var root = EngineHost.Roots().FirstOrDefault(x => x.name == names[0]);
            Transform result = root == null ? null : root.transform;
            for (int i = 1; i < names.Length && result != null; i++)
            {
                result = Children(result).FirstOrDefault(x => x.name == names[i]);
            }
            return result == null ? null : result.gameObject;
        }

        /// <summary>
        /// Every active text, button, toggle, image that is on and CanvasGroup alpha other than 1, by path.
        /// </summary>
        public List<string> Screen()
        {
            var result = new List<string>();
            foreach (var root in EngineHost.Roots()) Describe(root.transform, root.name, result);
            return result;
        }
        #endregion

        #region Auxilary
        private static IEnumerable<Transform> Children(Transform transform)
        {
            for (int i = 0; i < transform.childCount; i++) yield return transform.GetChild(i);
        }

        private static void Describe(Transform transform, string path, List<string> result)
        {
            // An inactive object hides its whole subtree, because its children are never visited.
            if (!transform.gameObject.activeSelf) return;
            var text = transform.GetComponent<TMP_Text>();
            if (text != null) result.Add(path + ": \"" + text.text + "\"");
            var button = transform.GetComponent<Button>();
            if (button != null) result.Add(path + ": button" + (button.interactable ? "" : " (not interactable)"));
            var toggle = transform.GetComponent<Toggle>();
            if (toggle != null) result.Add(path + ": toggle " + (toggle.isOn ? "on" : "off") + (toggle.interactable ? "" : " (not interactable)"));
            var image = transform.GetComponent<Image>();
            if (image != null && image.enabled) result.Add(path + ": image " + (image.sprite != null ? image.sprite.name : "none"));
            var group = transform.GetComponent<CanvasGroup>();
            // Alpha 1 is left out. Other values print with a dot, such as "0.5".
            if (group != null && group.alpha != 1) result.Add(path + ": alpha " + group.alpha.ToString(CultureInfo.InvariantCulture));
            foreach (var child in Children(transform)) Describe(child, path + "/" + child.name, result);
        }

        private static float Number(string value)
        {
            // Invariant culture so that "0.5" parses the same under any locale.
            return float.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A send argument: data:&lt;ReferenceType&gt;:&lt;id&gt;, Enum.Member, true/false, an integer (int; 5L
        /// a long), a number (float), an object path (the object and its components), else the string.
        /// </summary>
        private IEnumerable<object> Argument(string value)
        {
            int integer;
            long big;
            float number;
            bool flag;
            if (value.StartsWith("data:"))
            {
                // Split into at most three parts, so "data:Units:a:b" has the id "a:b". A missing
                // id throws.
                string[] parts = value.Split(new[] { ':' }, 3);
                yield return parts[2].GetData<Data>((ReferenceType)Enum.Parse(typeof(ReferenceType), parts[1]));
                yield break;
            }
            int dot = value.IndexOf('.');
            // The enum is found by its simple name in the assembly of StaticType. dot > 0 keeps
            // ".5" from being read as an enum, and an unknown member throws.
            var enumType = dot > 0 ? typeof(StaticType).Assembly.GetTypes().FirstOrDefault(x => x.IsEnum && x.Name == value.Substring(0, dot)) : null;
            var gameObject = value.Contains("/") ? Find(value) : null;
            // The order matters. "true" is a bool before an int. "5" is an int. "5L" is a long.
            // "3000000000" is too big for int and has no L, so it becomes a float.
            if (enumType != null) yield return Enum.Parse(enumType, value.Substring(dot + 1));
            else if (bool.TryParse(value, out flag)) yield return flag;
            else if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer)) yield return integer;
            else if (value.EndsWith("L") && long.TryParse(value.TrimEnd('L'), NumberStyles.Integer, CultureInfo.InvariantCulture, out big)) yield return big;
            else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) yield return number;
            else if (gameObject != null)
            {
                yield return gameObject;
                // The object comes first, then each of its components.
                foreach (var component in gameObject.GetComponents<Component>()) yield return component;
            }
            else yield return value;
        }
        #endregion
    }
}
