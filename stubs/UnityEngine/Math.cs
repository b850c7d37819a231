// Stand-in for the Unity engine's math types: Vector3, Quaternion (kept as Euler angles), Color
// and Mathf, with only the members that the game's scripts, the stand-ins and the launcher call.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        /// <summary>
        /// An axis other than 0 or 1 gives z here, where Unity's Vector3 indexer throws for any
        /// index outside 0 to 2.
        /// </summary>
        internal float this[int axis]
        {
            get { return axis == 0 ? x : axis == 1 ? y : z; }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// A rotation kept as Euler angles in degrees, applied about z, then x, then y, as in Unity.
    /// </summary>
    public struct Quaternion
    {
        internal Vector3 euler;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { euler = new Vector3(x, y, z) };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            return Turn(Turn(Turn(v, 2, q.euler.z), 0, q.euler.x), 1, q.euler.y);
        }

        internal static Vector3 Unrotate(Vector3 euler, Vector3 v)
        {
            return Turn(Turn(Turn(v, 1, -euler.y), 0, -euler.x), 2, -euler.z);
        }

        static Vector3 Turn(Vector3 v, int axis, float degrees)
        {
            float c = (float)Math.Cos(degrees * Mathf.Deg2Rad), s = (float)Math.Sin(degrees * Mathf.Deg2Rad);
            if (axis == 0)
            {
                return new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
            }
            if (axis == 1)
            {
                return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
            }
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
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

        public static Color green
        {
            get { return new Color(0, 1, 0, 1); }
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)Math.PI / 180f;
        public const float Rad2Deg = 180f / (float)Math.PI;

        public static float Atan2(float y, float x)
        {
            return (float)Math.Atan2(y, x);
        }

        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0f, 1f);
        }

        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        /// <summary>
        /// Lerps the short way round the circle.
        /// </summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360f + 360f) % 360f;
            return a + (delta > 180f ? delta - 360f : delta) * Clamp01(t);
        }
    }
}
