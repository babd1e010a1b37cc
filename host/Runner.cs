// Runs the game from a scene on an input file: "FRAME COMMAND ARGS" lines (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Feeds Engine frames and input from a command list, sends pointer events to scene objects and
    /// prints what is visible. One Runner keeps the pointed object between commands, so Point can
    /// send Exit to the old object before Enter to the new one.
    /// </summary>
    public class Runner
    {
        /// <summary>Frames run when no input file is given.</summary>
        public const int DEFAULT_FRAMES = 600;
        /// <summary>
        /// Every message and screen line goes to this writer; Program passes Console.Out.
        /// </summary>
        private readonly TextWriter twOut;
        /// <summary>
        /// The object the last Point or Click entered; null at the start. It is compared by
        /// reference, so pointing at the same object twice sends nothing.
        /// </summary>
        private GameObject objPointed;

        public Runner(TextWriter output) { twOut = output; }

        /// <summary>
        /// Returns 2 for an unknown scene and 0 otherwise, including a run cut short by quit or by
        /// a quit request. Without lines it steps DEFAULT_FRAMES frames and prints the screen once.
        /// </summary>
        public int Run(string scene, IEnumerable<string> lines)
        {
            if (!Engine.HasScene(scene))
            {
                twOut.WriteLine($"unknown scene '{scene}'");
                return 2;
            }
            // The handler stays attached, so every later scene load prints with the frame count at
            // the moment it happens.
            Engine.SceneLoaded += name => twOut.WriteLine($"[frame {Time.frameCount}] scene {name}");
            // The boot scene reads the save; a start past it does the boot's part first.
            if (scene != Game.SCENE_LOGO) Assets.script.GameDataSaveLoad.GameDataLoad();
            // The starting scene loads before any frame runs, so the first command's frame is
            // counted from here.
            Engine.LoadSceneNow(scene);
            if (lines == null)
            {
                Engine.Step(DEFAULT_FRAMES);
                Screen();
                return 0;
            }
            // Lines are trimmed, blank and "#" lines are dropped, and the rest are split on
            // whitespace (a null separator array means whitespace). For example, "120 click Start
            // Button" becomes ["120", "click", "Start", "Button"]. A line holding only a frame
            // number has no cmd[1] and throws.
            var commands = lines.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToList();
            foreach (string[] cmd in commands)
            {
                // Frames are absolute, not deltas. If the current frame is 100 and a line says
                // 120, the engine steps 20 frames. A line at or before the current frame runs at
                // once, so lines out of order never go back in time.
                int frame = int.Parse(cmd[0], CultureInfo.InvariantCulture);
                if (frame > Time.frameCount) Engine.Step(frame - Time.frameCount);
                // This is checked after stepping, because a quit can be requested during the
                // frames just run.
                if (Engine.QuitRequested) break;
                if (!Apply(cmd[1], cmd.Skip(2).ToArray())) break;
            }
            return 0;
        }

        /// <summary>Applies one command; false ends the run.</summary>
        public bool Apply(string command, string[] args)
        {
            // Parses argument i with the invariant culture, so "0.5" reads the same on any
            // machine. A missing argument throws.
            float F(int i) => float.Parse(args[i], CultureInfo.InvariantCulture);
            switch (command)
            {
                case "axis": Input.SetAxis(args[0], F(1)); break;
                case "press": Input.SetButton(args[0], true); break;
                case "release": Input.SetButton(args[0], false); break;
                // Enum.Parse needs an exact KeyCode member name, and an unknown name throws.
                case "keydown": Input.SetKey(Enum.Parse<KeyCode>(args[0]), true); break;
                case "keyup": Input.SetKey(Enum.Parse<KeyCode>(args[0]), false); break;
                case "mouse": Input.mousePosition = new Vector3(F(0), F(1), 0f); break;
                case "mousedown": Input.SetMouseButton(int.Parse(args[0]), true); break;
                case "mouseup": Input.SetMouseButton(int.Parse(args[0]), false); break;
                // Named returns null for a missing object. Point(null) still sends Exit to the
                // previously pointed object, and Click and TypeInto then do nothing more.
                case "point": Point(Named(args[0])); break;
                case "click": Click(Named(args[0]), args.Length > 1 && args[1] == "right"); break;
                // The rest of the words are joined with single spaces, so runs of spaces in the
                // input line come out as one.
                case "type": TypeInto(Named(args[0]), string.Join(" ", args.Skip(1))); break;
                case "drag": Drag(Named(args[0]), new Vector3(F(1), F(2), 0f), new Vector3(F(3), F(4), 0f)); break;
                case "event": Event(args); break;
                case "screen": Screen(); break;
                case "quit": return false;
                // An unknown command is reported but the run goes on.
                default: twOut.WriteLine($"unknown command '{command}'"); break;
            }
            return true;
        }

        /// <summary>
        /// GameObject.Find only finds active objects. On a miss this prints a note and returns
        /// null, and every caller checks for null.
        /// </summary>
        private GameObject Named(string name)
        {
            GameObject obj = GameObject.Find(name);
            if (obj == null) twOut.WriteLine($"no active object '{name}'");
            return obj;
        }

        /// <summary>The EventSystem's part: the pointer leaves what it was on and enters the object.</summary>
        private void Point(GameObject obj)
        {
            // This also returns when both are null, so no event is sent.
            if (objPointed == obj) return;
            // Exit goes to the old object before Enter goes to the new one.
            if (objPointed) StandInPointer.Send(objPointed, EventTriggerType.PointerExit, new PointerEventData());
            objPointed = obj;
            if (obj) StandInPointer.Send(obj, EventTriggerType.PointerEnter, new PointerEventData());
        }

        /// <summary>Points at the object and clicks it; the mouse button is down for the frame that follows.</summary>
        private void Click(GameObject obj, bool isRight)
        {
            // Pointing first means Enter comes before Down.
            Point(obj);
            if (!obj) return;
            // Button 1 is right and 0 is left, matching the PointerEventData button set just
            // below.
            int button = isRight ? 1 : 0;
            var data = new PointerEventData { button = isRight ? PointerEventData.InputButton.Right : PointerEventData.InputButton.Left };
            Input.SetMouseButton(button, true);
            // The frame runs with the button held. Down, Click and Up are sent after it, in that
            // order, and then the button is released.
            Engine.Step(1);
            StandInPointer.Send(obj, EventTriggerType.PointerDown, data);
            StandInPointer.Send(obj, EventTriggerType.PointerClick, data);
            StandInPointer.Send(obj, EventTriggerType.PointerUp, data);
            Input.SetMouseButton(button, false);
        }

        /// <summary>Drags on the object from one screen point to another: the mouse moves there over five frames,
        /// with BeginDrag at the start, Drag after each frame and EndDrag at the end.</summary>
        private static void Drag(GameObject obj, Vector3 from, Vector3 to)
        {
            // This method is static and leaves objPointed alone. For example, dragging from (0,0)
            // to (100,50) moves the mouse to (20,10), (40,20) and so on up to (100,50), stepping
            // one frame each. The mouse stays at the end point afterwards.
            if (!obj) return;
            Input.mousePosition = from;
            StandInPointer.Send(obj, EventTriggerType.BeginDrag, new PointerEventData());
            for (int i = 1; i <= 5; i++)
            {
                Input.mousePosition = Vector3.Lerp(from, to, i / 5f);
                Engine.Step(1);
                StandInPointer.Send(obj, EventTriggerType.Drag, new PointerEventData());
            }
            StandInPointer.Send(obj, EventTriggerType.EndDrag, new PointerEventData());
        }

        /// <summary>Types into the object's input field: its text changes, then the editing ends.</summary>
        private static void TypeInto(GameObject obj, string text)
        {
            if (!obj) return;
            // The object must carry an InputField; field is used without a check.
            InputField field = obj.GetComponent<InputField>();
            field.text = text;
            field.onEndEdit.Invoke(text);
        }

        /// <summary>An animation event: NAME (the most words that name an active object) METHOD [ARG].</summary>
        private void Event(string[] args)
        {
            // Tries the longest run of leading words that still leaves a method word, then shrinks
            // it. With "Boss Sprite Attack 2", "Boss Sprite Attack" is tried first; if only "Boss
            // Sprite" is found, n is 2, so the method is "Attack" and the argument is "2". If
            // nothing matches, n ends at 1 and Named reports the first word.
            int n = args.Length - 1;
            while (n > 1 && GameObject.Find(string.Join(" ", args.Take(n))) == null) n--;
            GameObject obj = Named(string.Join(" ", args.Take(n)));
            // The argument is null when no word follows the method. Any words after the argument
            // are ignored.
            if (obj) StandInAnimation.FireEvent(obj, args[n], args.Length > n + 1 ? args[n + 1] : null);
        }

        /// <summary>Prints what a player would see and hear.</summary>
        public void Screen()
        {
            // The header names the frame and every loaded scene.
            twOut.WriteLine($"--- screen at frame {Time.frameCount} ({string.Join(", ", Engine.LoadedScenes)})");
            foreach (string line in ScreenLines()) twOut.WriteLine(line);
        }

        /// <summary>
        /// Lists one line for each component that Shown describes, on every object active in the
        /// hierarchy, prefixed by its path, followed by one mixer line. The order follows
        /// Engine.AllObjects and each object's component order.
        /// </summary>
        public static List<string> ScreenLines()
        {
            var lines = new List<string>();
            foreach (GameObject obj in Engine.AllObjects().Where(o => o.activeInHierarchy))
            {
                string path = Path(obj.transform);
                foreach (Component com in obj.GetComponents<Component>())
                {
                    string shown = Shown(com);
                    if (shown != null) lines.Add($"{path}: {shown}");
                }
            }
            // What the options and the stages set on the mixer, in dB.
            AudioMixer mixer = Game.Mixer;
            // The mixer line is added only when some value has been set. A value of -12.345 prints
            // as "-12.35 dB".
            if (mixer.StandInValues.Count > 0)
                lines.Add($"{mixer.name}: " + string.Join(", ", mixer.StandInValues.Select(v => string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} dB", v.Key, v.Value))));
            return lines;
        }

        /// <summary>
        /// Builds the path recursively from the root, e.g. "Canvas/AmuretButton/AmuretButtonGauge".
        /// </summary>
        private static string Path(Transform tran) => tran.parent == null ? tran.name : Path(tran.parent) + "/" + tran.name;

        private static string Shown(Component com)
        {
            Vector3 p = com.transform.position;
            string at = string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
            // A UI element: its place on the screen in pixels, and its scale where it is not 1.
            Vector3 scale = com.transform.lossyScale;
            // Scale is compared exactly, so a scale of 1.0001 already prints.
            string ui = string.Format(CultureInfo.InvariantCulture, " at ({0:0.##}, {1:0.##})", p.x, p.y)
                + (scale.x != 1f || scale.y != 1f ? string.Format(CultureInfo.InvariantCulture, " scale ({0:0.##}, {1:0.##})", scale.x, scale.y) : "");
            // The first matching case wins. A case whose guard fails falls through to the later
            // ones, so an enabled LineRenderer with no points can still print as tiling.
            switch (com)
            {
                // Only the main camera is listed; other cameras print nothing.
                case Camera c when c == Camera.main: return $"camera at {at}";
                case Text t when t.enabled: return $"text \"{t.text}\"" + ui;
                // An image shows only with alpha above zero. A fill below 1, such as 0.25, adds "
                // fill 0.25".
                case Image i when i.enabled && i.color.a > 0f: return $"image {(i.sprite ? i.sprite.name : "(none)")}" + (i.fillAmount < 1f ? $" fill {i.fillAmount:0.##}" : "") + ui;
                case Slider s when s.enabled: return $"slider {s.value:0.##}";
                case Toggle g when g.enabled: return $"toggle {(g.isOn ? "on" : "off")}";
                case InputField f when f.enabled: return $"input \"{f.text}\"";
                case SpriteRenderer r when r.enabled: return $"sprite {(r.sprite ? r.sprite.name : "(none)")} at {at}";
                case LineRenderer l when l.enabled && l.positionCount > 0: return $"line of {l.positionCount} points around {at}";
                case Renderer r when r.enabled && r.sharedMaterial != null && r.sharedMaterial.mainTextureScale != new Vector2(1f, 1f):
                    return string.Format(CultureInfo.InvariantCulture, "tiling ({0:0.##}, {1:0.##})", r.sharedMaterial.mainTextureScale.x, r.sharedMaterial.mainTextureScale.y);
                // Uses the clip name if there is one, otherwise StandInLastOneShot.
                case AudioSource a when a.isPlaying && !a.mute: return $"sound {(a.clip ? a.clip.name : a.StandInLastOneShot)} volume {a.volume:0.##} time {a.time:0.##}";
            }
            return null;
        }
    }
}
