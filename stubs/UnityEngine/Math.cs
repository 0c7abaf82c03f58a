// Stand-in for Unity written for this project, not Unity's code: vectors, rotations, colours and numbers.
using System;

namespace UnityEngine
{
    /// <summary>
    /// No == operator is defined here, while Unity's Vector3 == treats nearly equal vectors as
    /// equal.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        internal Vector3 Inverse() { return new Vector3(1f / x, 1f / y, 1f / z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        // Unity's order: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * q.Inverse();
            return new Vector3(r.x, r.y, r.z);
        }

        internal Quaternion Inverse() { return new Quaternion(-x, -y, -z, w); }

        // A transform keeps unit rotations; an all-zero one counts as no rotation.
        internal Quaternion Normalized()
        {
            float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
            return n == 0f ? identity : new Quaternion(x / n, y / n, z / n, w / n);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

        public static Color cyan { get { return new Color(0f, 1f, 1f); } }
        public static Color white { get { return new Color(1f, 1f, 1f); } }
    }

    public static class Mathf
    {
        // Halves round to even.
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
        public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

        public static float PingPong(float t, float length)
        {
            float r = t - (float)Math.Floor(t / (length * 2f)) * length * 2f;
            return length - Math.Abs(r - length);
        }

        /// <summary>
        /// The lattice is shuffled with seed 1, so the noise repeats from run to run but is this
        /// stub's own and need not match Unity's values.
        /// </summary>
        static readonly int[] perm = Permutation();

        static int[] Permutation()
        {
            int[] p = new int[512];
            System.Random random = new System.Random(1);
            for (int i = 0; i < 256; i++) p[i] = i;
            for (int i = 255; i > 0; i--)
            {
                int j = random.Next(i + 1);
                int t = p[i]; p[i] = p[j]; p[j] = t;
            }
            for (int i = 0; i < 256; i++) p[256 + i] = p[i];
            return p;
        }

        // Gradient noise on a unit lattice, about 0..1, the same for the same input.
        public static float PerlinNoise(float x, float y)
        {
            int xi = (int)Math.Floor(x) & 255, yi = (int)Math.Floor(y) & 255;
            float xf = x - (float)Math.Floor(x), yf = y - (float)Math.Floor(y);
            float u = Fade(xf), v = Fade(yf);
            float a = Lerp(Grad(perm[perm[xi] + yi], xf, yf), Grad(perm[perm[xi + 1] + yi], xf - 1f, yf), u);
            float b = Lerp(Grad(perm[perm[xi] + yi + 1], xf, yf - 1f), Grad(perm[perm[xi + 1] + yi + 1], xf - 1f, yf - 1f), u);
            return (Lerp(a, b, v) + 1f) / 2f;
        }

        static float Fade(float t) { return t * t * t * (t * (t * 6f - 15f) + 10f); }
        static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
        static float Grad(int hash, float x, float y) { return ((hash & 1) == 0 ? x : -x) + ((hash & 2) == 0 ? y : -y); }
    }

    public static class Random
    {
        internal static System.Random random = new System.Random();

        // The int form leaves max out.
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        /// <summary>
        /// Draws from [min, max) through NextDouble, while Unity's float Range can also return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }
}
