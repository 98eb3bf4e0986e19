// Stand-in for the Unity engine: sound, animator, colliders, raycasts and the camera. Plain: no
// sound output (it prints what it plays), no animation clips, boxes for colliders, no rendering.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public void Play() => PlayOneShot(clip);
        public void Stop() { }

        public void PlayOneShot(AudioClip clip)
        {
            if (enabled && !AudioListener.pause) System.Console.WriteLine("Sound: " + clip);
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, GameObject> shown = new Dictionary<string, GameObject>();

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        /// <summary>
        /// Any name is stored here. Unity's Animator only sets parameters defined in its controller
        /// and warns about any other name.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            if (value && shown.TryGetValue(name, out GameObject target)) target.SetActive(true);
        }

        // Host's side: the one thing a clip does here, an object that the bool shows when it turns on.
        public void ShowOn(string name, GameObject target) => shown[name] = target;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Boxes stay axis-aligned and ignore the object's rotation and scale, unlike Unity's
        /// BoxCollider, which turns and scales with its transform.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            Vector3 gap = transform.position - other.transform.position;
            for (int axis = 0; axis < 3; axis++)
                if (System.MathF.Abs(gap[axis]) >= (size[axis] + other.size[axis]) / 2) return false;
            return true;
        }

        // Distance along the ray to where it enters this box, or -1 where it misses or starts inside.
        internal float Entry(Ray ray, out int face)
        {
            float near = 0, far = float.MaxValue;
            face = -1;
            for (int axis = 0; axis < 3; axis++)
            {
                float low = transform.position[axis] - size[axis] / 2, high = transform.position[axis] + size[axis] / 2;
                float from = ray.origin[axis], step = ray.direction[axis];
                if (step == 0)
                {
                    if (from < low || from > high) return -1;
                    continue;
                }
                float t1 = (low - from) / step, t2 = (high - from) / step;
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > near) { near = t1; face = axis; }
                far = System.MathF.Min(far, t2);
            }
            return near <= far && face >= 0 ? near : -1;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (Collider box in Engine.Colliders())
            {
                float distance = box.Entry(ray, out int face);
                if (distance < 0 || distance >= nearest) continue;
                nearest = distance;
                var normal = new float[3];
                normal[face] = -System.MathF.Sign(ray.direction[face]);
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, normal = new Vector3(normal[0], normal[1], normal[2]) };
            }
            return nearest < float.MaxValue;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

        // A fixed screen of 800 x 600 points seen with a vertical field of view of 60 degrees.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float height = System.MathF.Tan(System.MathF.PI / 6);
            var local = new Vector3((position.x / 400 - 1) * height * 4 / 3, (position.y / 300 - 1) * height, 1);
            return new Ray(transform.position, transform.Rotated(local));
        }
    }
}
