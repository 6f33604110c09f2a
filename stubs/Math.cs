// Stand-in for Unity's value types (Vector2, Vector3, Quaternion, Color, Mathf): real math, only the
// members that the scripts call. Vector3 has public fields and no public instance properties, as Json.NET
// sees Unity's.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 Scale(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.ToNumerics(), b.ToNumerics());
		internal N.Vector3 ToNumerics() => new N.Vector3(x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Unity's order: z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => From(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
		public static Quaternion AngleAxis(float angle, Vector3 axis) => From(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.ToNumerics()), angle * Rad));
		public static Quaternion Inverse(Quaternion rotation) => From(N.Quaternion.Inverse(rotation.ToNumerics()));

		public static Quaternion LookRotation(Vector3 forward)
		{
			float length = Vector3.Distance(forward, Vector3.zero);
			return length == 0 ? identity : Euler((float)Math.Asin(-forward.y / length) / Rad, (float)Math.Atan2(forward.x, forward.z) / Rad, 0);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.ToNumerics() * b.ToNumerics());

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			N.Vector3 turned = N.Vector3.Transform(point.ToNumerics(), rotation.ToNumerics());
			return new Vector3(turned.X, turned.Y, turned.Z);
		}

		public Vector3 eulerAngles => new Vector3(
			Degrees(Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1))),
			Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		const float Rad = (float)(Math.PI / 180);
		static float Degrees(double radians) => (float)((radians / Rad + 360) % 360);
		static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
		N.Quaternion ToNumerics() => new N.Quaternion(x, y, z, w);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		/// <summary>
		/// When min is greater than max this returns min for every value. Unity's Mathf.Clamp
		/// returns max once value reaches min, so Clamp(10, 5, 1) gives 5 here and 1 in Unity.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
	}
}
