// A stand-in for the Unity engine, not the engine: time, logging, legacy input, maths and the
// components that the game's scripts read and write.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, sinceLevelLoad;

        /// <summary>Global, and kept across scene loads.</summary>
        public static float timeScale { get; set; } = 1f;

        /// <summary>A frame is 0.02 s of unscaled time.</summary>
        public static float deltaTime => 0.02f * timeScale;

        public static float time => (float)now;

        public static float timeSinceLevelLoad => (float)sinceLevelLoad;

        /// <summary>Counted in double, so that 200 frames make 4 s exactly.</summary>
        internal static void Advance()
        {
            now += 0.02 * timeScale;
            sinceLevelLoad += 0.02 * timeScale;
        }

        internal static void Reset()
        {
            now = sinceLevelLoad = 0;
            timeScale = 1f;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Host.QuitRequested = true;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        /// <summary>Host side: what the player holds on an axis of the legacy Input Manager.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    public static class Mathf
    {
        public static int Max(int a, int b) => Math.Max(a, b);

        public static float PingPong(float t, float length)
        {
            float repeated = t - MathF.Floor(t / (length * 2)) * length * 2;
            return length - MathF.Abs(repeated - length);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 up => new Vector2(0, 1);

        public float sqrMagnitude => x * x + y * y;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => $"({x}, {y})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public enum ForceMode2D
    {
        Impulse
    }

    /// <summary>A body with mass 1; there is no collision detection, the host delivers contacts.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;
        public float gravityScale = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode) => linearVelocity += force;

        public void AddForceY(float force, ForceMode2D mode) => linearVelocity.y += force;

        internal void Step(float step)
        {
            transform.position += (Vector3)(linearVelocity * step);
            linearVelocity.y += -9.81f * gravityScale * step;
        }
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        /// <summary>Host side: a contact with the other object.</summary>
        public Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }
}
