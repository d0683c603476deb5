// Plain stand-in for the game engine: the player loop, time, input, screen and level loading.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        /// <summary>
        /// Never changes here, so each frame is exactly 0.02 s of game time, while Unity measures
        /// deltaTime frame by frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout;
        public static bool showCursor;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class QualitySettings
    {
        public static float shadowDistance;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        internal static int pending_level = -1;
        internal static bool quit;

        public static int loadedLevel;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) { pending_level = index; }

        public static void Quit() { quit = true; }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Every press lasts one frame.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool mouse_down;

        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// Only button 0 ever reports a press, and any other button always gives false, unlike
        /// Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouse_down; }

        internal static void Clear()
        {
            keys.Clear();
            mouse_down = false;
            touches = new Touch[0];
        }
    }

    /// <summary>
    /// The engine's player loop: 50 frames a second of game time, the level builders, the screen print.
    /// Tests call Start and Step; the example calls Start and Run.
    /// </summary>
    public static class Player
    {
        internal const BindingFlags Flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resume_at;
        }

        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static Action[] levels;
        static float last_print_time = float.MinValue;
        static string last_print;

        /// <summary>True once Application.Quit has ended the loop.</summary>
        public static bool quit { get { return Application.quit; } }

        /// <summary>Takes the level builders and loads level 0.</summary>
        public static void Start(params Action[] builders)
        {
            levels = builders;
            Application.quit = false;
            Application.LoadLevel(0);
            EndFrame();
        }

        /// <summary>One frame.</summary>
        public static void Step()
        {
            Time.time += Time.deltaTime;
            // Start is the first callback a behaviour gets here, while Unity runs Awake and
            // OnEnable before it, and this loop never calls either.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Exactly one FixedUpdate runs per frame, while Unity runs as many as there are fixed
            // time steps passed, zero or more.
            Broadcast("FixedUpdate");
            Physics.Step(Time.deltaTime);
            Broadcast("Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                // A coroutine whose object is inactive only waits here, while in Unity
                // deactivating the GameObject stops its coroutines.
                if (c.owner.gameObject.activeInHierarchy && Time.time >= c.resume_at && coroutines.Contains(c))
                    Resume(c);
            }
            Broadcast("LateUpdate");
            Print();
            Input.Clear();
            EndFrame();
        }

        /// <summary>Runs in real time, reading console lines, until Application.Quit.</summary>
        public static void Run()
        {
            var lines = new BlockingCollection<string>();
            new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); }) { IsBackground = true }.Start();
            while (!quit)
            {
                DateTime next = DateTime.UtcNow.AddSeconds(0.02);
                string line;
                while (lines.TryTake(out line))
                    Command(line);
                Step();
                TimeSpan wait = next - DateTime.UtcNow;
                if (wait > TimeSpan.Zero)
                    Thread.Sleep(wait);
            }
        }

        /// <summary>
        /// A console line: a KeyCode name presses that key; "click X Y" clicks there; "touch X Y [Phase]" touches
        /// there; any other word calls that public parameterless method on every active component that has it.
        /// </summary>
        public static void Command(string line)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            KeyCode key;
            if (w.Length == 0)
                return;
            if (Enum.TryParse(w[0], out key))
                Input.keys.Add(key);
            else if ((w[0] == "click" || w[0] == "touch") && w.Length >= 3)
            {
                var at = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0);
                if (w[0] == "click")
                {
                    Input.mousePosition = at;
                    Input.mouse_down = true;
                }
                else
                    Input.touches = new[] { new Touch { position = at, phase = w.Length > 3 ? Enum.Parse<TouchPhase>(w[3]) : TouchPhase.Began } };
            }
            else
            {
                foreach (Component c in GameObject.Active<Component>())
                {
                    MethodInfo m = c.GetType().GetMethod(w[0], BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                    if (m != null)
                        Invoke(c, m, null);
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Resume(c);
        }

        internal static void Send(GameObject target, string callback, object argument)
        {
            // Disabled behaviours are skipped, while Unity sends collision events to disabled
            // MonoBehaviours too.
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
                Call(b, callback, argument);
        }

        static void Resume(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                    coroutines.Remove(c);
                else
                    c.resume_at = Time.time + (c.routine.Current is WaitForSeconds ? ((WaitForSeconds)c.routine.Current).seconds : 0);
            }
            catch (Exception e)
            {
                coroutines.Remove(c);
                Debug.Log(e);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return GameObject.Active<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        static void Broadcast(string callback)
        {
            foreach (MonoBehaviour b in Behaviours())
                Call(b, callback);
        }

        static void Call(Component c, string callback, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethods(Flags).FirstOrDefault(x => x.Name == callback && x.GetParameters().Length == args.Length);
            if (m != null)
                Invoke(c, m, args);
        }

        static void Invoke(Component c, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(c.GetType().Name + "." + m.Name + ": " + e.InnerException);
            }
        }

        /// <summary>Once a second of game time: every Text on an active object, when it differs from the last print.</summary>
        static void Print()
        {
            if (Time.time < last_print_time + 1)
                return;
            last_print_time = Time.time;
            string line = string.Join(" | ", GameObject.Active<UI.Text>()
                .Where(t => !string.IsNullOrWhiteSpace(t.text))
                .Select(t => t.gameObject.name + ": " + string.Join(" ", t.text.Split('\n').Select(s => s.Trim()).Where(s => s != ""))));
            if (line != last_print)
                Console.WriteLine("[" + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + "] " + line);
            last_print = line;
        }

        /// <summary>A pending LoadLevel or Quit: OnDestroy on every component, then the next level's objects.</summary>
        static void EndFrame()
        {
            if (Application.pending_level < 0 && !Application.quit)
                return;
            foreach (Component c in GameObject.all.SelectMany(g => g.components).ToList())
                Call(c, "OnDestroy");
            GameObject.all.Clear();
            coroutines.Clear();
            if (Application.pending_level >= 0 && !Application.quit)
            {
                Application.loadedLevel = Application.pending_level;
                Application.pending_level = -1;
                levels[Application.loadedLevel]();
            }
            Application.pending_level = -1;
        }
    }
}
