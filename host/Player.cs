// The player's commands: start the game, run frames, hand input to the engine stand-in, print the scene.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Player
    {
        public const string FirstScene = "LoadingLogo";

        public static bool Quitting => EngineHost.QuitRequested;

        public static Assembly Game => Assembly.Load("Assembly-CSharp");

        // Registers the scenes and prefabs the game loads, runs Unity's start, then runs frames until the
        // first scene, which ends by itself when its logos have shown, has handed over to the next.
        public static void Start(string firstScene = FirstScene)
        {
            ProjectSettings.Register();
            Scenes.RegisterAll();
            // The mouse rests mid-screen, as a cursor the user has not moved (at the screen's edge it pans the
            // battle's camera away until it is moved).
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            EngineHost.Boot(firstScene, Game);
            float end = Time.unscaledTime + 60f;
            while (SceneManager.GetActiveScene().name == FirstScene && Time.unscaledTime < end && !Quitting)
                EngineHost.RunFrame();
            EngineHost.RunFrames(2);
        }

        public static void Stop()
        {
            if (!EngineHost.QuitRequested) EngineHost.Quit();
        }

        public static void Execute(string line)
        {
            var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;
            string rest = parts.Length > 1 ? parts[1].Trim() : "";
            switch (parts[0])
            {
                case "frames": EngineHost.RunFrames(int.Parse(rest, CultureInfo.InvariantCulture)); break;
                case "wait": EngineHost.RunFor(float.Parse(rest, CultureInfo.InvariantCulture)); break;
                case "key": Key(rest); break;
                case "hold": Hold(rest); break;
                case "press": Press(rest, true); break;
                case "release": Press(rest, false); break;
                case "scroll": Scroll(rest); break;
                case "mouse": Mouse(rest); break;
                case "mousedrag": MouseDrag(rest); break;
                case "touch": Touch(rest); break;
                case "click": UI(EventSystem.PlayerClick(Find(rest)), rest); break;
                case "type": { var a = rest.Split(' ', 2); UI(EventSystem.PlayerType(Find(a[0]), a.Length > 1 ? a[1] : ""), a[0]); break; }
                case "drag": { var a = rest.Split(' ', 2); UI(EventSystem.PlayerDrag(Find(a[0]), a.Length > 1 ? Find(a[1]) : null), a[0]); break; }
                case "choose": { var a = rest.Split(' ', 2); UI(EventSystem.PlayerChoose(Find(a[0]), int.Parse(a[1], CultureInfo.InvariantCulture)), a[0]); break; }
                case "text": EngineHost.TypeText(rest); EngineHost.RunFrame(); break;
                case "tree": Console.Write(Tree(rest)); break;
                case "quit": EngineHost.Quit(); break;
                default: Console.WriteLine("player: unknown command " + parts[0]); break;
            }
        }

        // A UI action takes effect in the frame that follows it.
        static void UI(bool done, string path)
        {
            if (!done) Console.WriteLine("player: nothing at " + path + " takes that");
            EngineHost.RunFrame();
        }

        // A key, or keys held together ("LeftShift+Alpha3"), pressed for one frame.
        static void Key(string names)
        {
            var keys = Keys(names);
            foreach (var key in keys) EngineHost.SetKey(key, true);
            EngineHost.RunFrame();
            foreach (var key in keys) EngineHost.SetKey(key, false);
            EngineHost.RunFrame();
        }

        // Keys (or mouse buttons, Mouse0 for the left) held together while frames run for that many
        // seconds, then let go: "LeftShift+W 2".
        static void Hold(string args)
        {
            var a = args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var keys = Keys(a[0]);
            foreach (var key in keys) EngineHost.SetKey(key, true);
            EngineHost.RunFor(float.Parse(a[1], CultureInfo.InvariantCulture));
            foreach (var key in keys) EngineHost.SetKey(key, false);
            EngineHost.RunFrame();
        }

        // Keys (or mouse buttons) put down, or let go, for a frame and the commands that follow: "press Mouse1".
        static void Press(string names, bool down)
        {
            foreach (var key in Keys(names)) EngineHost.SetKey(key, down);
            EngineHost.RunFrame();
        }

        // The mouse wheel turned by that many notches (up is positive) in one frame, with keys held
        // through it if given ("1 LeftControl").
        static void Scroll(string args)
        {
            var a = args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var keys = a.Length > 1 ? Keys(a[1]) : new KeyCode[0];
            foreach (var key in keys) EngineHost.SetKey(key, true);
            EngineHost.Scroll(new Vector2(0, float.Parse(a[0], CultureInfo.InvariantCulture)));
            EngineHost.RunFrame();
            foreach (var key in keys) EngineHost.SetKey(key, false);
            EngineHost.RunFrame();
        }

        static KeyCode[] Keys(string names) => names.Split('+').Select(n => (KeyCode)Enum.Parse(typeof(KeyCode), n.Trim(), true)).ToArray();

        static void Mouse(string args)
        {
            var a = args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            EngineHost.SetMousePosition(new Vector3(float.Parse(a[0], CultureInfo.InvariantCulture), float.Parse(a[1], CultureInfo.InvariantCulture), 0));
            if (a.Length < 3)
            {
                EngineHost.RunFrame();
                return;
            }
            int button = int.Parse(a[2], CultureInfo.InvariantCulture);
            EngineHost.SetMouseButton(button, true);
            EngineHost.RunFrame();
            EngineHost.SetMouseButton(button, false);
            EngineHost.RunFrame();
        }

        // Presses a mouse button at the first point, moves to the second with it held, and lets go there.
        static void MouseDrag(string args)
        {
            var a = args.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            int button = a.Length > 4 ? (int)a[4] : 0;
            EngineHost.SetMousePosition(new Vector3(a[0], a[1], 0));
            EngineHost.RunFrame();
            EngineHost.SetMouseButton(button, true);
            EngineHost.RunFrame();
            EngineHost.SetMousePosition(new Vector3(a[2], a[3], 0));
            EngineHost.RunFrame();
            EngineHost.SetMouseButton(button, false);
            EngineHost.RunFrame();
        }

        // Fingers on the screen, each from its first point to its second (X1 Y1 X2 Y2, then the next finger's):
        // they touch down, move there in the next frame and lift in the one after.
        static void Touch(string args)
        {
            var a = args.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            Touch[] Fingers(TouchPhase phase, int at) => Enumerable.Range(0, a.Length / 4).Select(i => new Touch
            {
                fingerId = i,
                position = new Vector2(a[i * 4 + at], a[i * 4 + at + 1]),
                phase = phase,
            }).ToArray();
            foreach (var (phase, at) in new[] { (TouchPhase.Began, 0), (TouchPhase.Moved, 2), (TouchPhase.Ended, 2) })
            {
                EngineHost.SetTouches(Fingers(phase, at));
                EngineHost.RunFrame();
            }
            EngineHost.SetTouches();
        }

        // The object at a hierarchy path ("Root/Child/Grandchild") in any loaded scene, active or not. A name
        // may end in [N] for the Nth (from 0) of the objects of that name there, e.g. copies of one prefab.
        public static GameObject Find(string path)
        {
            var names = path.Trim('/').Split('/');
            var (rootName, rootIndex) = Indexed(names[0]);
            int seen = 0;
            foreach (var root in EngineHost.AllRoots())
            {
                if (root.name != rootName || (rootIndex >= 0 && seen++ != rootIndex)) continue;
                var t = root.transform;
                for (int i = 1; i < names.Length && t != null; i++) t = Child(t, names[i]);
                if (t != null) return t.gameObject;
                if (rootIndex >= 0) break;
            }
            throw new ArgumentException("no object at " + path);
        }

        static Transform Child(Transform parent, string segment)
        {
            var (name, index) = Indexed(segment);
            foreach (Transform child in parent)
                if (child.name == name && index-- <= 0) return child;
            return null;
        }

        static (string, int) Indexed(string segment)
        {
            int open = segment.LastIndexOf('[');
            if (open > 0 && segment.EndsWith("]") && int.TryParse(segment.AsSpan(open + 1, segment.Length - open - 2), NumberStyles.None, CultureInfo.InvariantCulture, out int index))
                return (segment.Substring(0, open), index);
            return (segment, -1);
        }

        // The active scene's objects (with the DontDestroyOnLoad ones), or those under a path.
        public static string Tree(string path)
        {
            var sb = new StringBuilder();
            if (string.IsNullOrEmpty(path))
            {
                sb.Append("scene ").Append(SceneManager.GetActiveScene().name).Append('\n');
                foreach (var root in EngineHost.AllRoots()) Print(root.transform, 1, sb);
            }
            else Print(Find(path).transform, 0, sb);
            return sb.ToString();
        }

        static void Print(Transform t, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(t.name);
            if (!t.gameObject.activeSelf) sb.Append(" (inactive)");
            var comps = t.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name);
            if (comps.Any()) sb.Append(" [").Append(string.Join(", ", comps)).Append(']');
            var text = t.GetComponent<UnityEngine.UI.Text>();
            if (text != null && !string.IsNullOrEmpty(text.text)) sb.Append(" \"").Append(text.text).Append('"');
            sb.Append('\n');
            foreach (Transform child in t) Print(child, depth + 1, sb);
        }
    }
}
