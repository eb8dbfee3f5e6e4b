// A plain stand-in for the Unity engine's input, time, physics, sound and camera, not the engine:
// only the members that src/ calls. No sound, drawing or animation is played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Input
    {
        // Set by the host: keys and buttons pressed this frame, held axes, the mouse and the wheel.
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static HashSet<string> buttonsDown = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector2 mouseDelta;
        public static Vector2 mouseScrollDelta;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);

        /// <summary>
        /// An axis never set reads 0 in this stub, while Unity throws for an axis not set up in its
        /// input settings.
        /// </summary>
        public static float GetAxisRaw(string axisName) =>
            axisName == "Mouse X" ? mouseDelta.x : axisName == "Mouse Y" ? mouseDelta.y : axes.GetValueOrDefault(axisName);
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static float frameTime;

        public static float deltaTime => frameTime * timeScale;
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public struct Color
    {
        /// <summary>
        /// Both colors here are all zeros; in Unity white is (1, 1, 1, 1) and red is (1, 0, 0, 1).
        /// </summary>
        public static Color white => new Color();
        public static Color red => new Color();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class Collider : Component
    {
    }

    // A box of its size around its object's position.
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal float[] Min => Corner(-1);
        internal float[] Max => Corner(1);

        float[] Corner(float side)
        {
            Vector3 p = transform.position;
            return new[] { p.x + side * size.x / 2, p.y + side * size.y / 2, p.z + side * size.z / 2 };
        }
    }

    public static class Physics
    {
        // Hits the BoxColliders of active objects; a box that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            return Host.All<BoxCollider>().Any(box =>
            {
                float[] min = box.Min, max = box.Max;
                float near = 0, far = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    inside &= o[i] > min[i] && o[i] < max[i];
                    if (d[i] == 0)
                    {
                        if (o[i] < min[i] || o[i] > max[i])
                        {
                            return false;
                        }
                        continue;
                    }
                    // Here t counts lengths of direction and boxes ignore rotation, so a direction
                    // that is not unit length scales maxDistance; Unity normalizes the direction
                    // first and respects box rotation.
                    float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                return !inside && near <= far;
            });
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        internal Vector3 force;

        public void AddForce(Vector3 force) => this.force += force;
    }

    public class Animator : Component
    {
        public string state;
        public float normalizedTime;
        public float speed = 1;

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            this.normalizedTime = normalizedTime;
        }
    }

    public class AudioSource : Component
    {
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
    }

    public class SerializeField : Attribute
    {
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here, while Unity adds the required component when the script is
        /// added.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
