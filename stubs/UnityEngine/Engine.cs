// Stand-in of the Unity engine (not the engine): the frame loop that the console player runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static List<string> gui = new List<string>();
        public static bool quit;
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static List<(float due, Object target, string message)> timers = new List<(float, Object, string)>();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static double fixedTime;
        internal static bool inFrame;

        /// <summary>One frame of 1/60 s: fixed steps for the scaled time that passed, then Update, Invoke, coroutines and OnGUI.</summary>
        public static void Frame()
        {
            inFrame = true;
            float dt = Time.timeScale / 60f;
            fixedTime += dt;
            while (fixedTime >= 0.02 - 1e-6)
            {
                fixedTime -= 0.02;
                Time.deltaTime = 0.02f;
                SendAll("FixedUpdate");
                Physics();
                Flush();
            }
            Time.time += dt;
            Time.deltaTime = dt;
            SendAll("Update");
            foreach (var timer in timers.ToArray())
            {
                if (timer.due > Time.time) continue;
                timers.Remove(timer);
                if (timer.target is GameObject go) Send(go, timer.message, null);
                else if (timer.target is MonoBehaviour m && m.gameObject.activeInHierarchy) Call(m, timer.message, null);
            }
            // Each routine advances one step per frame, whatever it yields, unlike Unity, which
            // waits out a yielded instruction such as WaitForSeconds.
            foreach (var c in coroutines.ToArray())
            {
                if (!c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext()) coroutines.Remove(c);
            }
            gui.Clear();
            SendAll("OnGUI");
            Flush();
            inFrame = false;
            SceneManagement.SceneManager.Tick();
        }

        internal static void Clear()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            timers.Clear();
            coroutines.Clear();
            touching.Clear();
        }

        static void SendAll(string message)
        {
            GameObject[] all = objects.ToArray();
            // Awake and Start wait for the next frame's first send and reach any script not yet
            // given them, even a disabled one. Unity instead calls Awake when an object is created
            // or first activated, and does not start disabled scripts.
            foreach (string first in new[] { "Awake", "Start" })
            {
                foreach (GameObject go in all)
                {
                    if (!go.activeInHierarchy) continue;
                    foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
                    {
                        if (first == "Awake" ? m.awoken : m.started) continue;
                        if (first == "Awake") m.awoken = true; else m.started = true;
                        Call(m, first, null);
                    }
                }
            }
            foreach (GameObject go in all) Send(go, message, null, true);
        }

        internal static void Send(GameObject go, string message, object arg, bool enabledOnly = false)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
            {
                if (m.started && (m.enabled || !enabledOnly)) Call(m, message, arg);
            }
        }

        static void Call(MonoBehaviour m, string message, object arg)
        {
            MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static void Flush()
        {
            foreach (GameObject go in doomed.ToArray()) Remove(go);
            doomed.Clear();
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>The components of type T on the scene's active objects.</summary>
        internal static T[] Active<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
        }

        static void Physics()
        {
            Collider2D[] all = Active<Collider2D>();
            foreach (Rigidbody2D body in Active<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * body.gravityScale * 0.02f;
                Transform t = body.transform;
                Vector3 old = t.position;
                t.position = old + new Vector3(body.velocity.x, body.velocity.y) * 0.02f;
                Collider2D own = body.GetComponent<Collider2D>();
                if (own != null && !own.isTrigger && all.Any(c => !c.isTrigger && c.gameObject != body.gameObject && c.Overlaps(own)))
                {
                    // A blocked body goes back to its old place and loses all velocity, unlike
                    // Unity's contact handling.
                    t.position = old;
                    body.velocity = new Vector2(0, 0);
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    // Trigger messages here need no Rigidbody2D on either side, unlike Unity.
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j])) now.Add((all[i], all[j]));
                }
            }
            foreach (var (a, b) in now)
            {
                string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Send(a.gameObject, message, b);
                Send(b.gameObject, message, a);
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)))
            {
                Send(a.gameObject, "OnTriggerExit2D", b);
                Send(b.gameObject, "OnTriggerExit2D", a);
            }
            touching = now;
        }
    }
}
