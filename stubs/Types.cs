// Stand-in for the Unity engine (see README): the value types and maths the scripts call.
// Rotations are about z only.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		/// <summary>Unsigned angle in degrees between the two, 0 when either is zero.</summary>
		public static float Angle (Vector2 from, Vector2 to) {
			double lengths = Math.Sqrt ((from.x * from.x + from.y * from.y) * (double)(to.x * to.x + to.y * to.y));
			if (lengths < 1e-15) {
				return 0;
			}
			double cos = Math.Clamp ((from.x * to.x + from.y * to.y) / lengths, -1, 1);
			return (float)(Math.Acos (cos) * Mathf.Rad2Deg);
		}

		public override string ToString () { return string.Format ("({0:0.00},{1:0.00})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		// Equal within a tiny distance, as in the engine.
		public static bool operator == (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode () { return HashCode.Combine (x, y, z); }
		/// <summary>
		/// Prints only x and y, while Unity's Vector3.ToString also prints z.
		/// </summary>
		public override string ToString () { return ((Vector2)this).ToString (); }
	}

	/// <summary>A turn about z, in degrees; x and y of Euler are not kept.</summary>
	public struct Quaternion {
		internal float z;
		public static Quaternion Euler (Vector3 euler) { return Euler (euler.x, euler.y, euler.z); }
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { z = z }; }

		/// <summary>Turns from toward to by at most maxDegreesDelta, the short way round.</summary>
		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta) {
			float delta = ((to.z - from.z) % 360 + 540) % 360 - 180;
			if (Math.Abs (delta) <= maxDegreesDelta) {
				return to;
			}
			return Euler (0, 0, from.z + Math.Sign (delta) * maxDegreesDelta);
		}

		internal Vector3 Rotate (Vector3 v) {
			double r = z * Mathf.Deg2Rad, cos = Math.Cos (r), sin = Math.Sin (r);
			return new Vector3 ((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color Lerp (Color from, Color to, float t) {
			t = Mathf.Clamp01 (t);
			return new Color (from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
				from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		public override string ToString () { return string.Format ("rgba({0:0.00},{1:0.00},{2:0.00},{3:0.00})", r, g, b, a); }
	}

	public static class Mathf {
		public const float Rad2Deg = (float)(180 / Math.PI);
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Min (float a, float b) { return Math.Min (a, b); }
		public static float Clamp01 (float f) { return Math.Clamp (f, 0, 1); }
	}

	public static class Random {
		/// <summary>
		/// Seeded with 0, so every run gives the same numbers until InitState, unlike Unity, which
		/// seeds differently at each start.
		/// </summary>
		static System.Random random = new System.Random (0);
		public static void InitState (int seed) { random = new System.Random (seed); }
		/// <summary>
		/// NextDouble stays below 1, so max is never returned, while Unity's float Range includes
		/// max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
		/// <summary>max is left out.</summary>
		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
	}
}
