// Stand-in for the Unity engine: Mathf, Random, Vector2, Vector3, Quaternion (no rotations).
using System;
using System.Globalization;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		internal static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}

	public static class Random
	{
		/// <summary>
		/// A fixed seed makes every run repeat the same sequence unless InitState is called,
		/// whereas Unity seeds its generator with a varying value at startup.
		/// </summary>
		static System.Random rng = new System.Random(12345);
		public static void InitState(int seed) => rng = new System.Random(seed);
		public static int Range(int minInclusive, int maxExclusive) => minInclusive >= maxExclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
	}

	public struct Vector2 : IEquatable<Vector2>
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }

		internal float sqrMagnitude => x * x + y * y;
		internal float magnitude => (float)Math.Sqrt(sqrMagnitude);

		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * Mathf.Clamp01(t);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

		/// <summary>
		/// This is an exact comparison, as in Unity. Unlike Unity, the stub defines no == operator,
		/// while Unity's Vector2 == counts vectors closer than about 1e-5 as equal.
		/// </summary>
		public bool Equals(Vector2 o) => x == o.x && y == o.y;
		public override bool Equals(object o) => o is Vector2 v && Equals(v);
		public override int GetHashCode() => HashCode.Combine(x, y);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
	}

	public struct Vector3 : IEquatable<Vector3>
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);

		internal float sqrMagnitude => x * x + y * y + z * z;
		internal float magnitude => (float)Math.Sqrt(sqrMagnitude);
		internal Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public static Vector3 ClampMagnitude(Vector3 v, float maxLength) => v.sqrMagnitude > maxLength * maxLength ? v.normalized * maxLength : v;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public bool Equals(Vector3 o) => x == o.x && y == o.y && z == o.z;
		public override bool Equals(object o) => o is Vector3 v && Equals(v);
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	// Rotations aren't modelled: nothing the callers do turns an object, so there is only the identity.
	public struct Quaternion { }
}
