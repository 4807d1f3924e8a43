// Stand-in for Unity's player loop, which the console player and the tests drive. Each frame (fixed
// step, 1/60 s): Start for new behaviours, trigger events, mouse events from this frame's touch,
// Update, due Invokes, coroutines, end-of-frame coroutines, Destroys, then a scene load asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static List<(MonoBehaviour owner, IEnumerator routine, bool endOfFrame, int frame)> routines = new List<(MonoBehaviour, IEnumerator, bool, int)>();
        static HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
        static GameObject pressed;
        internal static bool loading;
        internal static int frame;

        // False once Application.Quit has run.
        public static bool running = true;

        public static GameObject Prefab(string name) => new GameObject(name, true);

        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.started && b.awoken && Live(b))
                {
                    b.started = true;
                    b.Message("Start", null);
                }
            Triggers();
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    pressed = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(touch.position))?.gameObject;
                    pressed?.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
                }
                else if (pressed != null)
                {
                    pressed.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
                    pressed = null;
                }
            }
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.started && Live(b)) b.Message("Update", null);
            foreach (var call in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.target != null) call.target.Message(call.method, null);
            }
            foreach (var r in routines.Where(r => !r.endOfFrame && r.frame < frame).ToList())
            {
                routines.Remove(r);
                Step(r.owner, r.routine);
            }
            foreach (var r in routines.Where(r => r.endOfFrame).ToList())
            {
                routines.Remove(r);
                Step(r.owner, r.routine);
            }
            DestroyDoomed();
            if (SceneManager.pending != null)
            {
                string scene = SceneManager.pending;
                SceneManager.pending = null;
                SceneManager.LoadScene(scene);
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && running; i++) Frame();
        }

        // A tap at a world point: touch Began and OnMouseDown this frame, Ended and OnMouseUp the next.
        public static void Tap(Vector2 point)
        {
            Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = Camera.main.WorldToScreenPoint(point) } };
            Frame();
            Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = Input.touches[0].position } };
            Frame();
            Input.touches = new Touch[0];
        }

        // The phone's back key (Escape) for one frame.
        public static void Back()
        {
            Input.back = true;
            Frame();
            Input.back = false;
        }

        static bool Live(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour b)
            {
                behaviours.Add(b);
                if (!loading && b.gameObject.activeInHierarchy) Enable(b);
            }
        }

        internal static void Activated(GameObject root)
        {
            if (loading) return;
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.gameObject.IsUnder(root) && b.gameObject.activeInHierarchy) Enable(b);
        }

        // Awake the first time a behaviour is active in the hierarchy, then OnEnable.
        internal static void Enable(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                b.Message("Awake", null);
            }
            if (b.enabled && !b.destroyed) b.Message("OnEnable", null);
        }

        // Wakes a freshly built scene in creation order.
        internal static void AwakeScene()
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.awoken && b.gameObject.activeInHierarchy) Enable(b);
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner == null || !owner.gameObject.activeInHierarchy) return;
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            // Only WaitForEndOfFrame is told apart here. Any other yielded value resumes the
            // routine one frame later, whereas Unity's WaitForSeconds waits out its time.
            if (more) routines.Add((owner, routine, routine.Current is WaitForEndOfFrame, frame));
        }

        internal static void DestroyDoomed()
        {
            foreach (GameObject g in doomed.ToList()) Kill(g);
            doomed.Clear();
        }

        // Destroys an object and its children at once, with OnDestroy to each behaviour that woke.
        internal static void Kill(GameObject root)
        {
            foreach (GameObject g in objects.Where(g => g.IsUnder(root)).ToList())
            {
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken)) b.Message("OnDestroy", null);
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        internal static List<Collider2D> Colliders() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        // OnTriggerEnter2D to both objects when two colliders begin to overlap.
        static void Triggers()
        {
            var colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!a.Bounds.Overlaps(b.Bounds)) continue;
                    now.Add((a, b));
                    if (overlapping.Contains((a, b))) continue;
                    // Here overlapping bounds alone raise OnTriggerEnter2D. Unity also needs a
                    // trigger collider and a Rigidbody2D, and it sends OnTriggerStay2D and
                    // OnTriggerExit2D, which this stub never sends.
                    a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
                }
            overlapping = now;
        }
    }
}
