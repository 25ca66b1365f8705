// The console host: does Unity's part for the game. It registers the scenes (built in code),
// runs the frame loop and turns the player's typed commands into input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ArcheryAppData;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Drives the game from typed commands. The constructor points Application.persistentDataPath
    /// at the data folder, forwards Debug log lines to the output writer, registers the scenes,
    /// loads scene 0 and steps one frame. Execute splits each line into words, echoes it, and
    /// dispatches through Run to a handler; it logs any exception instead of stopping, then Settle
    /// waits for queued thread-pool work. Handlers that change the game end with Wait, which steps
    /// frames, so their effects land before the next command. Touch, Wait and Click share touching
    /// and touchPosition: while a touch is held, every stepped frame repeats a Stationary touch at
    /// the last position.
    /// </summary>
    public class Host
    {
        readonly TextWriter output;
        /// <summary>
        /// Position of the simulated touch. Touch move shifts it, and Click uses it as the pointer
        /// position.
        /// </summary>
        Vector2 touchPosition = new Vector2(960, 540);
        bool touching;

        public Host(string dataFolder, TextWriter output)
        {
            this.output = output;
            // The folder is created first so it exists before it becomes the persistent data path.
            // GetFullPath resolves a relative folder against the current directory.
            Directory.CreateDirectory(dataFolder);
            Application.persistentDataPath = Path.GetFullPath(dataFolder);
            // Subscribing before the first scene loads means log lines from the scene's startup
            // also reach the output.
            Debug.Logged += line => output.WriteLine(line);
            Scenes.Register();
            SceneManager.LoadScene(0);
            EngineLoop.Step();
        }

        public bool Quit => Application.IsQuitting;

        /// <summary>Runs one command line and prints its result.</summary>
        public void Execute(string line)
        {
            // The split is on spaces only, so a tab stays inside a word. Blank lines and lines
            // whose first word starts with # return here without being echoed.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                return;
            output.WriteLine("> " + line.Trim());
            // Holds everything after the command word, with inner spacing kept, so object names
            // with spaces survive. For example, "click Start Button" gives words
            // ["click","Start","Button"] and rest "Start Button".
            string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
            try
            {
                // A command missing its arguments (for example "wait" alone) fails on words[1],
                // and bad numbers fail in float.Parse. Both are caught below and logged like any
                // handler error.
                Run(words, rest);
            }
            catch (Exception error)
            {
                // As in Unity, what a handler throws is logged and the game goes on.
                Debug.LogException(error);
            }
            // Runs after failed commands too, so background work started before the throw still
            // gets time to finish.
            Settle();
        }

        /// <summary>
        /// Lets what the game handed to the thread pool (a plain ContinueWith, as in Unity) finish,
        /// as the real time between a player's commands would.
        /// </summary>
        static void Settle()
        {
            // Polls for at most 5 seconds and then returns quietly, whether or not the pool has
            // drained.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 5000)
            {
                ThreadPool.GetMaxThreads(out int most, out _);
                ThreadPool.GetAvailableThreads(out int available, out _);
                // Idle means no queued work items and every worker thread free (available equals
                // the maximum). A pool thread that stays busy therefore costs the full 5 seconds.
                if (ThreadPool.PendingWorkItemCount == 0 && available == most)
                    return;
                Thread.Sleep(1);
            }
        }

        void Run(string[] words, string rest)
        {
            switch (words[0])
            {
                case "wait": Wait(Number(words[1])); break;
                case "click": Click(rest); break;
                // The field name is the second word and the text is whatever follows it. For
                // example, "type Name Blue Team" sets field Name to "Blue Team".
                case "type": Type(words[1], rest.Substring(words[1].Length).Trim()); break;
                case "touch": Touch(words); break;
                case "joystick": Joystick(Number(words[1]), Number(words[2])); break;
                // Always sends Escape, whatever words follow, then steps one frame.
                case "key": Input.SetKeyDown(KeyCode.Escape); Wait(0); break;
                case "hit": Hit(rest); break;
                case "load": Load(rest); break;
                case "show": Show(rest); break;
                case "state": output.Write(StateReport.Describe()); break;
                case "scene": output.Write(StateReport.Tree()); break;
                case "quit": Application.Quit(); break;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
        }

        /// <summary>
        /// The invariant culture makes "0.5" parse the same way whatever the machine's locale.
        /// </summary>
        static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        /// <summary>Runs frames for the given game seconds (at least one frame).</summary>
        void Wait(float seconds)
        {
            // The end time is measured in game time. The do-while steps at least once, so Wait(0)
            // runs exactly one frame. The 0.0001 tolerance keeps float rounding from adding an
            // extra frame, and stepping stops early once the game is quitting.
            float end = Time.time + seconds;
            do
            {
                // Re-sending a held touch as Stationary before each step reports it on every
                // frame, not only on the frame it began.
                if (touching)
                    Input.SetTouch(TouchPhase.Stationary, touchPosition);
                EngineLoop.Step();
            }
            while (Time.time < end - 0.0001f && !Quit);
        }

        static GameObject Find(string name)
        {
            // An active object with the name wins. Otherwise the first inactive one is returned,
            // so Click can say "is hidden" rather than "no object". Among duplicates, the first in
            // Live order is chosen.
            return StateReport.Live().FirstOrDefault(o => o.name == name && o.activeInHierarchy)
                ?? StateReport.Live().FirstOrDefault(o => o.name == name);
        }

        void Click(string name)
        {
            GameObject target = Find(name);
            if (target == null)
            {
                output.WriteLine("no object " + name);
                return;
            }
            if (!target.activeInHierarchy)
            {
                output.WriteLine(name + " is hidden");
                return;
            }
            // As Unity's raycast and Selectable: a group that takes no input, or a window zoomed to nothing.
            for (Transform node = target.transform; node != null; node = node.parent)
                if (node.GetComponent<CanvasGroup>() is CanvasGroup group && group.enabled && !(group.interactable && group.blocksRaycasts)
                    || node.localScale.x * node.localScale.y == 0)
                {
                    output.WriteLine(name + " is not interactable");
                    return;
                }
            // Down handlers, then up handlers, are called only on the target's own components, not
            // its children, before the Button's onClick.
            var pointer = new PointerEventData(EventSystem.current) { position = touchPosition };
            foreach (var handler in target.GetComponents<IPointerDownHandler>())
                handler.OnPointerDown(pointer);
            foreach (var handler in target.GetComponents<IPointerUpHandler>())
                handler.OnPointerUp(pointer);
            Button button = target.GetComponent<Button>();
            if (button != null)
            {
                if (button.interactable && button.enabled)
                    button.onClick.Invoke();
                else
                    output.WriteLine(name + " is not interactable");
            }
            // Steps one frame so whatever the handlers started runs before the next command.
            Wait(0);
        }

        void Type(string name, string text)
        {
            GameObject target = Find(name);
            // The InputField is looked up on the target and its children, inactive ones included.
            // The Slider is looked up only on the target itself and takes precedence; its value
            // must parse as a number.
            InputField field = target ? target.GetComponentInChildren<InputField>(true) : null;
            Slider slider = target ? target.GetComponent<Slider>() : null;
            if (slider != null)
                slider.value = Number(text);
            else if (field == null)
            {
                output.WriteLine("no input field " + name);
                return;
            }
            else
                field.text = text;
            Wait(0);
        }

        void Touch(string[] words)
        {
            // down, move and up each step exactly one frame, while hold steps for the given
            // seconds. Any other subcommand does nothing: no frame and no message.
            switch (words[1])
            {
                case "down":
                    touching = true;
                    Input.SetTouch(TouchPhase.Began, touchPosition);
                    EngineLoop.Step();
                    break;
                case "hold":
                    Wait(Number(words[2]));
                    break;
                case "move":
                    // The delta moves the touch and also becomes this frame's Mouse X/Y axes. For
                    // example, "touch move 0 -200" moves the touch 200 down and sets Mouse Y to
                    // -200.
                    var delta = new Vector2(Number(words[2]), Number(words[3]));
                    touchPosition += delta;
                    Input.SetTouch(TouchPhase.Moved, touchPosition);
                    Input.SetAxis("Mouse X", delta.x);
                    Input.SetAxis("Mouse Y", delta.y);
                    EngineLoop.Step();
                    break;
                case "up":
                    touching = false;
                    Input.SetTouch(TouchPhase.Ended, touchPosition);
                    EngineLoop.Step();
                    break;
            }
        }

        void Joystick(float horizontal, float vertical)
        {
            var stick = StateReport.Live().Select(o => o.GetComponent<VariableJoystick>()).FirstOrDefault(j => j != null);
            if (stick == null)
            {
                output.WriteLine("no joystick");
                return;
            }
            // The first child is taken as the stick's background. The pointer lands at centre +
            // (h,v)·radius, so (1,0) sits on the right edge. With the 200-wide background
            // BuildLevel makes, the radius is 100, and "joystick 0.5 0" places the pointer 50
            // right of centre.
            var background = stick.transform.GetChild(0) as RectTransform;
            Vector2 centre = background.position;
            float radius = background.sizeDelta.x / 2;
            var pointer = new PointerEventData(EventSystem.current)
            {
                position = centre + new Vector2(horizontal, vertical) * radius
            };
            // Zero on both axes releases the stick; any other input presses and drags it to the
            // computed point.
            if (horizontal == 0 && vertical == 0)
                stick.OnPointerUp(pointer);
            else
            {
                stick.OnPointerDown(pointer);
                stick.OnDrag(pointer);
            }
            Wait(0);
            // Prints the stick's axes after the frame, rounded to at most two decimals.
            output.WriteLine($"joystick {stick.Horizontal:0.##} {stick.Vertical:0.##}");
        }

        void Hit(string name)
        {
            GameObject target = Find(name);
            // Takes the last Arrow in Live order whose Rigidbody is non-kinematic and that carries
            // a Collider.
            Arrow arrow = StateReport.Live().Select(o => o.GetComponent<Arrow>())
                .LastOrDefault(a => a != null && !a.GetComponent<Rigidbody>().isKinematic && a.GetComponent<Collider>() != null);
            // With no arrow, any other flying body (the sandbox's ball).
            GameObject flying = arrow != null ? arrow.gameObject : StateReport.Live()
                .LastOrDefault(o => o.GetComponent<Rigidbody>() is Rigidbody body && !body.isKinematic && o.GetComponent<Collider>() != null);
            if (target == null || flying == null)
            {
                output.WriteLine(target == null ? "no object " + name : "no arrow in flight");
                return;
            }
            // Trigger colliders get a trigger event. Anything else gets a collision whose contact
            // point is the target's own position.
            if (target.GetComponent<Collider>() is Collider collider && collider.isTrigger)
                Physics.DeliverTrigger(flying, target);
            else
                Physics.DeliverCollision(flying, target, target.transform.position);
            Wait(0);
        }

        void Load(string scene)
        {
            // A numeric argument loads by build index and anything else loads by scene name.
            if (int.TryParse(scene, out int index))
                SceneManager.LoadScene(index);
            else
                SceneManager.LoadScene(scene);
            // Each Wait(0) runs one step, so two frames pass after the load request.
            Wait(0);
            Wait(0);
        }

        void Show(string name)
        {
            GameObject target = Find(name);
            // Prints StateReport's description of the object, or a "no object" line.
            output.Write(target == null ? "no object " + name + "\n" : StateReport.Show(target));
        }

        public static int Main(string[] args)
        {
            // With no argument, data goes to a "data" folder under the current directory.
            string folder = args.Length > 0 ? args[0] : "data";
            var host = new Host(folder, Console.Out);
            string line;
            // Reads standard input until the game quits or input ends.
            while (!host.Quit && (line = Console.ReadLine()) != null)
                host.Execute(line);
            // On end of input without a quit, the quit command runs through Execute, echo and
            // Settle included. The exit code is always 0.
            if (!host.Quit)
                host.Execute("quit");
            return 0;
        }
    }
}
