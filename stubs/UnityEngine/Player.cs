// A stand-in for the Unity player, the host's side of the engine: it holds the scene, runs the
// frames, passes on the mouse and the trigger entries, and tells what was drawn and played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Player
    {
        // A builder for each scene name, called by Application.LoadLevel.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<Drawing> drawn = new List<Drawing>();
        public static readonly List<string> played = new List<string>();
        public static string scene;

        internal static double time;
        internal static string loading;
        internal static readonly List<Object> destroying = new List<Object>();
        internal static readonly List<(MonoBehaviour target, string method, double due, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        // An object outside the scene, unseen by Find and the frames; its copies join the scene.
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            return prefab;
        }

        // x and y from the top left, as a person sees the screen.
        public static void Mouse(float x, float y, bool release)
        {
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
            Input.released = release;
        }

        // body enters trigger: each one's scripts get the other's collider.
        public static void Enter(GameObject body, GameObject trigger)
        {
            Send(body, "OnTriggerEnter", trigger.GetComponent(typeof(Collider)));
            Send(trigger, "OnTriggerEnter", body.GetComponent(typeof(Collider)));
        }

        static void Send(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToArray())
                behaviour.Send(message, args);
        }

        public static void Wait(float seconds)
        {
            for (int frame = (int)Math.Round(seconds * 60); frame > 0; frame--)
                Frame(1 / 60f);
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            time += seconds;
            var running = coroutines.ToArray();
            foreach (MonoBehaviour behaviour in Behaviours())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started)
                    behaviour.Send("Update");
            foreach (var invoke in invokes.ToArray())
                if (invoke.target.destroyed)
                    invokes.Remove(invoke);
                else if (invoke.due <= time)
                {
                    invokes.Remove(invoke);
                    if (invoke.rate > 0)
                        invokes.Add((invoke.target, invoke.method, invoke.due + invoke.rate, invoke.rate));
                    invoke.target.Send(invoke.method);
                }
            // A live coroutine moves one step per frame whatever it yielded, as Current is never
            // read; Unity would hold one that yields WaitForSeconds for that time.
            foreach (var coroutine in running)
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeSelf || !coroutine.routine.MoveNext())
                    coroutines.Remove(coroutine);
            drawn.Clear();
            // OnGUI runs just once per frame here, after drawn is cleared; Unity can call OnGUI
            // several times per frame, once for each GUI event.
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started)
                {
                    GUI.angle = 0;
                    behaviour.Send("OnGUI");
                }
            EndFrame();
        }

        static IEnumerable<MonoBehaviour> Behaviours() => objects.ToArray().Where(g => g.activeSelf).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().Where(b => b.enabled);

        static void EndFrame()
        {
            foreach (Object obj in destroying)
                if (obj is GameObject gameObject)
                    Remove(gameObject);
                else
                {
                    ((Component)obj).gameObject.components.Remove((Component)obj);
                    obj.destroyed = true;
                }
            destroying.Clear();
            Input.released = false;
            if (loading == null)
                return;
            foreach (GameObject gameObject in objects.ToArray())
                Remove(gameObject);
            invokes.Clear();
            coroutines.Clear();
            scene = loading;
            loading = null;
            scenes[scene]();
        }

        static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
                component.destroyed = true;
            objects.Remove(gameObject);
        }
    }
}
