// Stand-in for Unity, not Unity: the engine's player loop, one call a frame of 0.02 s real time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 0.02f;

        // El anfitrión construye aquí la escena pedida
        public static Action<string> BuildScene;
        public static readonly List<GameObject> Objects = new();
        public static bool QuitCalled;

        internal record Routine(MonoBehaviour Owner, IEnumerator Body, int Frame, double Due, bool Real);

        internal static string pendingScene;
        internal static readonly List<Routine> routines = new();
        internal static readonly List<(Object obj, double due)> destroys = new();
        static readonly HashSet<MonoBehaviour> started = new();
        static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new();
        static int frameCount, fixedSteps;

        // Un cuadro, con los nombres pulsados en él (KeyCode o botones como Fire1)
        public static void Frame(params string[] held)
        {
            frameCount++;
            Input.previous = Input.held;
            Input.held = new HashSet<string>(held);
            Time.realtime += FrameTime;
            Time.time += Time.deltaTime;

            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Objects.Clear();
                routines.Clear();
                destroys.Clear();
                started.Clear();
                touching.Clear();
                BuildScene(scene);
            }

            foreach (MonoBehaviour script in Active().SelectMany(g => g.components.OfType<MonoBehaviour>()))
            {
                if (started.Add(script))
                {
                    Call(script, "Start");
                }
            }

            if (Time.timeScale > 0)
            {
                Time.fixedTime = ++fixedSteps * Time.fixedDeltaTime;
                // Unity runs FixedUpdate once per elapsed fixed step, zero or several times a
                // frame; this stub runs it exactly once per frame whenever timeScale is above 0.
                SendToAll("FixedUpdate");
                Triggers();
            }

            SendToAll("Update");

            foreach (NavMeshAgent agent in Active().Select(g => g.GetComponent<NavMeshAgent>()).Where(a => a != null))
            {
                agent.Move();
            }

            foreach (Routine routine in routines.ToList())
            {
                if (routines.Contains(routine) && frameCount > routine.Frame && (routine.Real ? Time.realtime : Time.time) + 1e-5 >= routine.Due)
                {
                    routines.Remove(routine);
                    Step(routine.Owner, routine.Body);
                }
            }

            foreach (var destroy in destroys.Where(d => Time.time + 1e-5 >= d.due).ToList())
            {
                destroys.Remove(destroy);
                // Destroying a component removes nothing here, unlike Unity, which removes that
                // component; only GameObjects leave the scene.
                Objects.Remove(destroy.obj as GameObject);
            }
        }

        // Corre la corrutina hasta su siguiente yield y guarda su espera
        internal static void Step(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
            {
                double due = body.Current switch
                {
                    WaitForSeconds wait => Time.time + wait.seconds,
                    WaitForSecondsRealtime wait => Time.realtime + wait.seconds,
                    _ => 0
                };
                routines.Add(new Routine(owner, body, frameCount, due, body.Current is WaitForSecondsRealtime));
            }
        }

        static List<GameObject> Active() => Objects.Where(g => g.activeSelf).ToList();

        static void Triggers()
        {
            List<CircleCollider2D> colliders = Active().SelectMany(g => g.components.OfType<CircleCollider2D>()).ToList();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector3 apart = colliders[i].transform.position - colliders[j].transform.position;
                    float reach = colliders[i].radius + colliders[j].radius;
                    // Unity sends OnTriggerEnter2D only when a collider is a trigger and a
                    // Rigidbody2D takes part; here any two overlapping active circle colliders get
                    // it, both ways.
                    if (apart.x * apart.x + apart.y * apart.y < reach * reach)
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var (a, b) in now.Except(touching))
            {
                Send(a.gameObject, "OnTriggerEnter2D", b);
                Send(b.gameObject, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in touching.Except(now))
            {
                Send(a.gameObject, "OnTriggerExit2D", b);
                Send(b.gameObject, "OnTriggerExit2D", a);
            }
            touching = now;
        }

        static void SendToAll(string message)
        {
            foreach (GameObject g in Objects.ToList())
            {
                Send(g, message);
            }
        }

        // Los mensajes llegan solo a los objetos activos de la escena
        static void Send(GameObject g, string message, params object[] args)
        {
            if (g.activeSelf && Objects.Contains(g))
            {
                foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToList())
                {
                    Call(script, message, args);
                }
            }
        }

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
