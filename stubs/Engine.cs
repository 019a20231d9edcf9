// Stands in for the Unity engine: its player loop, Time, Input, Application and Debug, with a small
// host API for example/ and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public object wait;
            public float since;
            public int frame;
        }

        internal static List<GameObject> s_objects = new List<GameObject>();
        internal static List<Routine> s_routines = new List<Routine>();
        internal static List<(MonoBehaviour owner, string method, float due)> s_invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool s_loaded;
        internal static int s_frame;

        // Set by Application.Quit; the host ends its loop
        public static bool quitRequested { get; internal set; }

        // Every object, active or not, in the order made
        public static GameObject[] Objects
        {
            get { return s_objects.ToArray(); }
        }

        // Loads the objects made so far: all Awakes, then all Starts
        public static void Load()
        {
            s_loaded = true;
            WakeAll();
            StartAll();
        }

        // One frame of 0.02 s with these keys held
        public static void Step(params KeyCode[] keys)
        {
            Input.s_previous = Input.s_held;
            Input.s_held = new HashSet<KeyCode>(keys);
            StartAll();
            // Runs FixedUpdate exactly once per frame, where Unity may run it zero or several
            // times in a frame.
            Broadcast("FixedUpdate");
            Physics2D.SendTriggers();
            Broadcast("Update");
            LeanTween.Update();
            RunRoutines();
            Broadcast("LateUpdate");
            s_frame++;
        }

        // Destroys every object and resets time, input, coroutines and tweens; PlayerPrefs stay
        public static void NewGame()
        {
            foreach (GameObject go in Objects)
            {
                Object.Destroy(go);
            }
            s_routines.Clear();
            s_invokes.Clear();
            Physics2D.s_contacts.Clear();
            LeanTween.s_tweens.Clear();
            Input.s_held.Clear();
            Input.s_previous.Clear();
            Input.axes.Clear();
            AudioListener.volume = 1f;
            s_loaded = false;
            s_frame = 0;
            quitRequested = false;
        }

        internal static MonoBehaviour[] Behaviours()
        {
            return s_objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).ToArray();
        }

        internal static void WakeAll()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Wake();
                }
            }
        }

        private static void StartAll()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.m_awake && !behaviour.m_started && behaviour.isActiveAndEnabled)
                {
                    behaviour.m_started = true;
                    behaviour.Send("Start");
                }
            }
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.m_started && behaviour.isActiveAndEnabled)
                {
                    behaviour.Send(message);
                }
            }
        }

        internal static void SendTo(GameObject go, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
            {
                if (behaviour.m_awake && behaviour.isActiveAndEnabled)
                {
                    behaviour.Send(message, argument);
                }
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            s_routines.Add(routine);
            Advance(routine);
        }

        private static void Advance(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                routine.wait = routine.body.Current;
                routine.since = Time.time;
                routine.frame = s_frame;
            }
            else
            {
                s_routines.Remove(routine);
            }
        }

        private static bool IsDue(Routine routine)
        {
            if (routine.frame == s_frame)
            {
                return false;
            }
            if (routine.wait is WaitForSeconds seconds)
            {
                return Time.time >= routine.since + seconds.m_seconds;
            }
            if (routine.wait is WaitUntil until)
            {
                return until.m_predicate();
            }
            return true;
        }

        private static void RunRoutines()
        {
            foreach (Routine routine in s_routines.ToArray())
            {
                // Deactivating an object stops its coroutines
                if (!routine.owner.gameObject.activeInHierarchy)
                {
                    s_routines.Remove(routine);
                }
                else if (s_routines.Contains(routine) && IsDue(routine))
                {
                    Advance(routine);
                }
            }
            foreach (var invoke in s_invokes.ToArray())
            {
                if (Time.time >= invoke.due)
                {
                    s_invokes.Remove(invoke);
                    invoke.owner.Send(invoke.method);
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            // Fixed at 0.02 for every frame, unlike Unity, where deltaTime follows the measured
            // frame time.
            get { return 0.02f; }
        }

        public static float time
        {
            // Counts only stepped frames, so 50 Steps make one second and time stands still
            // between them.
            get { return Engine.s_frame * deltaTime; }
        }
    }

    /// <summary>
    /// Only these keys exist here, numbered their own way; Unity's KeyCode has many more, with
    /// other values.
    /// </summary>
    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Space, Mouse0, JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5
    }

    public static class Input
    {
        internal static HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_previous = new HashSet<KeyCode>();

        // The host sets a stick's axes here; none is plugged in by default
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key)
        {
            return s_held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_held.Contains(key) && !s_previous.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !s_held.Contains(key) && s_previous.Contains(key);
        }

        public static float GetAxisRaw(string axisName)
        {
            // An axis that was never set reads 0 here, where Unity throws for an axis missing from
            // its input settings.
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only raises the flag; Unity's Quit closes the player.
            Engine.quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to standard output, where Unity writes to its log.
            Console.WriteLine(message);
        }
    }
}
