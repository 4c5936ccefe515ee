// Stand-in for Unity's math types: real vector and rotation math, done by System.Numerics.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public float magnitude { get { return ((N.Vector3)this).Length(); } }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
        public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
        public override string ToString() { return $"({x:0.0}, {y:0.0}, {z:0.0})"; }
    }

    public struct Quaternion
    {
        readonly N.Quaternion q;

        Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

        // The rotation that turns the z axis toward forward, with y as near to upwards as it can.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            // A zero forward gives NaN here, because Normalize divides by a zero length; Unity
            // instead returns the identity rotation.
            N.Vector3 f = N.Vector3.Normalize(forward);
            N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(upwards, f));
            N.Vector3 u = N.Vector3.Cross(f, r);
            var m = new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(m));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(N.Quaternion.Slerp(a.q, b.q, System.Math.Clamp(t, 0, 1)));
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point) { return N.Vector3.Transform(point, rotation.q); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// max itself is never returned, because NextDouble stays below 1; Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }
}
