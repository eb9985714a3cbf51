// Stand-in for Unity's value types and small statics: Vector2, Vector3, Quaternion (its math handed on to
// System.Numerics), Color, ColorUtility, Rect, Random, Debug, Time, Screen and Input (the host sets the
// frame time, the screen and the input).
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    /// <summary>
    /// Equality here is the record's exact comparison of the three floats, while Unity's == on
    /// Vector3 also counts vectors within a tiny distance of each other as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        internal N.Vector3 Numerics => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    /// <summary>Unity's conventions: Euler turns about z, then x, then y; a * b turns by b first.</summary>
    public struct Quaternion
    {
        const float Deg2Rad = MathF.PI / 180f;
        N.Quaternion q;

        Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));

        /// <summary>The rotation whose forward (+z) is the given direction; a zero direction gives identity.</summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            if (forward == Vector3.zero) return identity;
            N.Vector3 f = N.Vector3.Normalize(forward.Numerics);
            N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(upwards.Numerics, f));
            N.Vector3 u = N.Vector3.Cross(f, r);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
                r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f)));

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(N.Vector3.Transform(point.Numerics, rotation.q));
    }

    public record struct Color(float r, float g, float b, float a = 1f);

    public static class ColorUtility
    {
        /// <summary>Reads "#RRGGBB" or "#RRGGBBAA".</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            // Only six or eight hex digits pass here, with any leading '#' trimmed; Unity also
            // reads the short "#RGB" and "#RGBA" forms and colour names such as "red".
            string hex = htmlString.TrimStart('#');
            color = default;
            if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, null, out uint v)) return false;
            if (hex.Length == 6) v = v << 8 | 0xFF;
            color = new Color((v >> 24) / 255f, (v >> 16 & 0xFF) / 255f, (v >> 8 & 0xFF) / 255f, (v & 0xFF) / 255f);
            return true;
        }
    }

    public record struct Rect(float x, float y, float width, float height);

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard output, where the tests capture them; Unity sends them to its
        /// console and log file.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public record struct Touch(TouchPhase phase);

    public static class Input
    {
        public static KeyCode keyDown;
        public static bool mouseButtonDown;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(KeyCode key) => key == keyDown && key != KeyCode.None;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }
}
