// A plain stand-in for the Unity engine's frame loop, not the engine: the host's part that the
// example and the tests share. The host sets Input, then plays frames and meets colliders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float Gravity = 9.81f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingScene, activeScene;

        // Every live object, in the order it was made.
        public static IEnumerable<GameObject> Objects => objects.ToList();

        internal static List<T> All<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

        // Calls a script's message, public or not, when it has one.
        internal static void Send(Component component, string message, params object[] args)
        {
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
        }

        public static void Frame(float dt = 0.02f)
        {
            if (pendingScene != null)
            {
                objects.ToList().ForEach(Object.Destroy);
                activeScene = pendingScene;
                pendingScene = null;
                scenes[activeScene]();
            }
            Time.frameTime = dt;
            foreach (MonoBehaviour script in All<MonoBehaviour>().Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            Call("FixedUpdate");
            foreach (Rigidbody body in All<Rigidbody>())
            {
                // A force acts over the frame; the fall stops on the top of a collider below.
                body.velocity += body.force * (Time.deltaTime / body.mass) + Vector3.down * (Gravity * Time.deltaTime);
                body.force = default;
                Vector3 from = body.transform.position, to = from + body.velocity * Time.deltaTime;
                foreach (BoxCollider box in All<BoxCollider>().Where(b => b.gameObject != body.gameObject))
                {
                    float[] min = box.Min, max = box.Max;
                    if (from.y >= max[1] && to.y < max[1] && to.x >= min[0] && to.x <= max[0] && to.z >= min[2] && to.z <= max[2])
                    {
                        to.y = max[1];
                        body.velocity.y = 0;
                    }
                }
                body.transform.position = to;
            }
            Call("Update");
            Call("LateUpdate");
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
            Input.mouseDelta = Input.mouseScrollDelta = default;
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour script in All<MonoBehaviour>().Where(s => s.gameObject.activeSelf && !s.destroyed))
            {
                Send(script, message);
            }
        }

        // Two colliders meet or part: each object hears of the other's collider.
        public static void Trigger(Collider a, Collider b, bool enter)
        {
            string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
            a.gameObject.components.ToList().ForEach(c => Send(c, message, b));
            b.gameObject.components.ToList().ForEach(c => Send(c, message, a));
        }
    }
}
