// Stand-in for the Unity engine (UnityEngine): the value types, Mathf, Random and the enums the game's scripts use.
// Not Unity's code: a plain replacement written from the scripts' calls so that they run outside Unity.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Value types, Mathf and Random that let the scripts' math run outside Unity; most members
	/// compute as Unity's do, and the comments below mark where they differ.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; this.z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return Normalize(this); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Normalize(Vector3 v) { float m = v.magnitude; return m > 1e-5f ? v / m : zero; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		/// <summary>
		/// t is not clamped here, so t = 2 gives a + 2(b - a), while Unity's Vector3.Lerp clamps t
		/// to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static float Angle(Vector3 from, Vector3 to)
		{
			float d = from.magnitude * to.magnitude;
			if (d < 1e-10f) return 0;
			return (float)(Math.Acos(Math.Max(-1, Math.Min(1, Dot(from, to) / d))) * 180.0 / Math.PI);
		}
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		static Quaternion Axis(float deg, int axis)
		{
			double h = deg * Math.PI / 360.0;
			float s = (float)Math.Sin(h), c = (float)Math.Cos(h);
			return axis == 0 ? new Quaternion(s, 0, 0, c) : axis == 1 ? new Quaternion(0, s, 0, c) : new Quaternion(0, 0, s, c);
		}
		// Unity's order: z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) { return Axis(y, 1) * Axis(x, 0) * Axis(z, 2); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		public Vector3 eulerAngles
		{
			get
			{
				double sx = 2 * (w * x - y * z);
				double ex = Math.Asin(Math.Max(-1, Math.Min(1, sx)));
				double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Deg(ex), Deg(ey), Deg(ez));
			}
		}
		static float Deg(double r) { double d = r * 180.0 / Math.PI; d %= 360; if (d < 0) d += 360; if (d > 359.9995) d = 0; return (float)d; }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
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
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
		/// <summary>
		/// Prints the Euler angles, e.g. (0.0, 90.0, 0.0) for a quarter turn about y, where Unity
		/// prints the four components x, y, z, w.
		/// </summary>
		public override string ToString() { return eulerAngles.ToString(); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		/// <summary>
		/// t is also unclamped here, unlike Unity's Color.Lerp, which clamps t to 0..1.
		/// </summary>
		public static Color Lerp(Color x, Color y, float t)
		{
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		/// <summary>
		/// Gives only the collider's transform, while Unity's RaycastHit.transform first gives the
		/// transform of an attached Rigidbody when there is one.
		/// </summary>
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		Vector2 mPosition; TouchPhase mPhase;
		public Touch(Vector2 position, TouchPhase phase) { mPosition = position; mPhase = phase; }
		public Vector2 position { get { return mPosition; } }
		public TouchPhase phase { get { return mPhase; } }
	}

	public enum KeyCode { None, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow, LeftAlt, Return }
	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, OSXEditor }
	public enum SystemLanguage { English, Korean }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int seed { set { rng = new System.Random(value); } }
		/// <summary>
		/// NextDouble stays below 1, so max itself never comes back, while Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		// Like Unity: the int version leaves max out (unless min == max).
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}
}
