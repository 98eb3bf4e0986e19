// Stand-in for the Unity engine: the host's side, not Unity's API. The example and the tests drive
// it: the build list of scenes, frames, presses and releases, prefabs and a reset to a fresh engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<(string name, Action build)> buildList = new List<(string name, Action build)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static Scene activeScene;
        internal static int? pendingScene;
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static bool building;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
            public int frame = -1;
        }

        public static void Reset()
        {
            foreach (var root in objects.Where(o => o.transform.parent is null).ToList()) Kill(root);
            buildList.Clear();
            routines.Clear();
            touching.Clear();
            doomed.Clear();
            PlayerPrefs.DeleteAll();
            MoPubAds.ready.Clear();
            AudioListener.pause = quit = false;
            pendingScene = null;
            activeScene = default;
            Time.timeScale = 1;
            Time.time = Time.realtimeSinceStartup = 0;
        }

        public static void Press(Vector3 point) { Input.mousePosition = point; Input.down = true; }
        public static void Release(Vector3 point) { Input.mousePosition = point; Input.up = true; }

        // Keeps the object out of the world, to be copied in by Instantiate.
        public static void MakePrefab(GameObject prefab)
        {
            prefab.prefab = true;
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children) MakePrefab(child.gameObject);
        }

        public static void Frame(float seconds = 1f / 60)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += seconds;
            foreach (var behaviour in Behaviours()) if (!behaviour.started && Live(behaviour)) { behaviour.started = true; Call(behaviour, "Start"); }
            // Only Start and Update are called. Unity also calls FixedUpdate and LateUpdate, and
            // sends trigger and collision events in its physics step before Update, whereas here
            // Contacts runs after Update and the routines.
            foreach (var behaviour in Behaviours()) if (behaviour.started && Live(behaviour)) Call(behaviour, "Update");
            foreach (var routine in routines.ToList()) Step(routine);
            Contacts();
            foreach (var gone in doomed.ToList()) Kill(gone);
            doomed.Clear();
            Input.down = Input.up = false;
            if (pendingScene is int index) Load(index);
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        static bool Live(MonoBehaviour behaviour) => behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        internal static List<Collider> Colliders() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        // Calls a method of that name with that many arguments, whatever its visibility.
        internal static bool Call(object target, string name, params object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            return method != null;
        }

        // Awake (once) and OnEnable for an active object's scripts, then for its children's.
        internal static void Wake(GameObject target, bool deep = true)
        {
            if (building || target.prefab || target.destroyed || !target.activeInHierarchy) return;
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken) { behaviour.awoken = true; Call(behaviour, "Awake"); }
                Call(behaviour, "OnEnable");
            }
            if (deep) foreach (var child in target.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(parent is null ? original.name + "(Clone)" : original.name) { tag = original.tag, layer = original.layer, active = original.active };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                Component twin = component.Copy();
                twin.go = copy;
                twin.destroyed = false;
                if (twin is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                copy.components.Add(twin);
            }
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform);
            if (parent is null) Wake(copy);
            return copy;
        }

        static void Kill(GameObject target)
        {
            foreach (var child in target.transform.children.ToList()) Kill(child.gameObject);
            target.transform.parent?.children.Remove(target.transform);
            target.destroyed = true;
            target.components.ForEach(c => c.destroyed = true);
            objects.Remove(target);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        // Runs a routine on to its next yield once it is due: null waits a frame, WaitForSeconds
        // waits scaled seconds. A routine ends when its object is destroyed or made inactive.
        static void Step(Routine routine)
        {
            if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy || !routines.Contains(routine)) { routines.Remove(routine); return; }
            if (routine.frame == frame || Time.time < routine.until) return;
            routine.frame = frame;
            if (!routine.body.MoveNext()) { routines.Remove(routine); return; }
            routine.until = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        // Enter events for each pair of active colliders that has just begun to overlap.
        static void Contacts()
        {
            var boxes = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                // Unity sends these only when one of the pair has a Rigidbody, and it also sends
                // Stay and Exit events. Here any newly overlapping pair gets an Enter event alone.
                if (a.isTrigger || b.isTrigger)
                {
                    Tell(a, "OnTriggerEnter", b);
                    Tell(b, "OnTriggerEnter", a);
                }
                else
                {
                    Tell(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
                    Tell(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
                }
            }
            touching = now;
        }

        static void Tell(Collider box, string name, object arg)
        {
            foreach (var behaviour in box.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, name, arg);
        }

        // All but the DontDestroyOnLoad objects go, then the scene's builder runs and its objects wake.
        static void Load(int index)
        {
            pendingScene = null;
            foreach (var root in objects.Where(o => !o.kept && o.transform.parent is null).ToList()) Kill(root);
            int first = objects.Count;
            activeScene = new Scene { name = buildList[index].name, buildIndex = index };
            building = true;
            buildList[index].build();
            building = false;
            foreach (var created in objects.Skip(first).ToList()) Wake(created, false);
        }
    }
}
