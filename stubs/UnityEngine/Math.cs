// A plain stand-in for the Unity engine: vectors, colours, rotations and maths.
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public float sqrMagnitude => x * x + y * y;
		public float magnitude => MathF.Sqrt (sqrMagnitude);
		public Vector2 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : default;
		public static Vector2 operator + (Vector2 a, Vector2 b) => new (a.x + b.x, a.y + b.y);
		public static Vector2 operator - (Vector2 a) => a * -1;
		public static Vector2 operator * (Vector2 a, float d) => new (a.x * d, a.y * d);
		public static Vector2 operator * (float d, Vector2 a) => a * d;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new (0, 1);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public static implicit operator Vector2 (Vector3 v) => new (v.x, v.y);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		/// <summary>
		/// A zero-length vector gives NaN here, unlike Unity, which returns 0 when the product of
		/// the lengths is near zero.
		/// </summary>
		public static float Angle (Vector3 a, Vector3 b) => MathF.Acos (Math.Clamp ((a.x * b.x + a.y * b.y + a.z * b.z) / (a.magnitude * b.magnitude), -1, 1)) * 180 / MathF.PI;

		public static Vector3 MoveTowards (Vector3 a, Vector3 b, float maxDistance) {
			var d = Distance (a, b);
			return d <= maxDistance ? b : a + (b - a) * (maxDistance / d);
		}

		/// <summary>
		/// Prints only x and y, with up to two decimals, unlike Unity, which prints all three
		/// components.
		/// </summary>
		public override string ToString () => $"({x:0.##}, {y:0.##})";
	}

	public struct Quaternion {
		N.Quaternion q;
		Quaternion (N.Quaternion q) => this.q = q;
		public static Quaternion identity => new (N.Quaternion.Identity);
		// Unity's order: z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) => new (N.Quaternion.CreateFromYawPitchRoll (y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));
		public static Quaternion operator * (Quaternion a, Quaternion b) => new (a.q * b.q);
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new (N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)));
		// The game turns things about z alone, so z is all that is read back.
		public Vector3 eulerAngles => new (0, 0, (MathF.Atan2 (q.Z, q.W) * 360 / MathF.PI + 720) % 360);
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator N.Vector4 (Color c) => new (c.r, c.g, c.b, c.a);
	}

	public class ColorUsageAttribute : Attribute {
		public ColorUsageAttribute (bool showAlpha, bool hdr, float minBrightness, float maxBrightness, float minExposure, float maxExposure) { }
	}

	public static class Mathf {
		public static float Min (float a, float b) => MathF.Min (a, b);
		public static float Round (float f) => MathF.Round (f);
		public static float Sin (float f) => MathF.Sin (f);
		public static float Cos (float f) => MathF.Cos (f);
	}
}
