// Stands in for Unity's player loop: the host registers scene builders in Scenes and runs Frame(), 0.02 s each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.InputSystem;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new();
        public static readonly List<GameObject> Objects = new();
        public static string Scene { get; private set; }
        internal static string pending;
        internal static readonly Dictionary<GameObject, float> destroys = new();
        static readonly List<(MonoBehaviour owner, IEnumerator steps, float due)> routines = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Frame()
        {
            Time.frameCount++;
            if (pending != null)
            {
                Objects.ToList().ForEach(Remove);
                touching.Clear();
                Scene = pending;
                pending = null;
                Scenes[Scene]();
            }
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awake))
            {
                b.awake = true;
                b.Send("Awake");
                if (b.enabled) b.Send("OnEnable");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            InputAction.Update();
            if (Time.timeScale > 0f)
            {
                Call("FixedUpdate");
                Physics();
            }
            Call("Update");
            foreach (var r in routines.Where(r => Due(r.due)).ToList())
            {
                routines.Remove(r);
                Run(r.owner, r.steps);
            }
            destroys.Where(d => Due(d.Value)).Select(d => d.Key).ToList().ForEach(Remove);
        }

        // Sums of 0.02 s drift: 1 ms of slack ends a wait on its frame.
        static bool Due(float at) => Time.time >= at - 0.001f;

        internal static void Run(MonoBehaviour owner, IEnumerator steps)
        {
            if (steps.MoveNext()) routines.Add((owner, steps, Time.time + (steps.Current is WaitForSeconds wait ? wait.seconds : 0f)));
        }

        static IEnumerable<MonoBehaviour> Behaviours() => Objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>().ToList().Where(b => go.activeSelf));

        static void Call(string message)
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started))
            {
                b.Send(message);
            }
        }

        // Moves each body, then triggers both sides of each pair of circles that begin to overlap.
        static void Physics()
        {
            List<GameObject> live = Objects.FindAll(go => go.activeSelf);
            foreach (GameObject go in live)
            {
                foreach (Rigidbody2D body in go.components.OfType<Rigidbody2D>())
                {
                    go.transform.position += (Vector3)(body.linearVelocity * Time.fixedDeltaTime);
                }
            }
            List<CircleCollider2D> colliders = live.SelectMany(go => go.components.OfType<CircleCollider2D>()).Where(c => c.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> now = new();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    if (Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius) now.Add((a, b));
                }
            }
            // Only OnTriggerEnter2D is sent, for any overlapping enabled circles, with no
            // Rigidbody2D or isTrigger needed; Unity also sends stay and exit messages and needs a
            // Rigidbody2D on one side.
            foreach ((Collider2D a, Collider2D b) in now.Except(touching).ToList())
            {
                a.gameObject.Send("OnTriggerEnter2D", b, false);
                b.gameObject.Send("OnTriggerEnter2D", a, false);
            }
            touching = now;
        }

        static void Remove(GameObject go)
        {
            destroys.Remove(go);
            routines.RemoveAll(r => r.owner.gameObject == go);
            if (Objects.Remove(go) && go.activeSelf) go.Send("OnDisable");
        }
    }
}
