// Stand-in for the Unity engine's math types: Vector3, Quaternion (kept as Euler angles), Mathf
// and Color, with only the members that src/ and the player call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3 (0, 0, 1);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}

		/// <summary>Turns v about z, then x, then y, in the engine's order for Euler angles.</summary>
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Turn (ref v.x, ref v.y, q.eulerAngles.z);
			Turn (ref v.y, ref v.z, q.eulerAngles.x);
			Turn (ref v.z, ref v.x, q.eulerAngles.y);
			return v;
		}

		static void Turn (ref float a, ref float b, float degrees)
		{
			float cos = (float)Math.Cos (degrees * Mathf.Deg2Rad), sin = (float)Math.Sin (degrees * Mathf.Deg2Rad);
			float turned = a * cos - b * sin;
			b = a * sin + b * cos;
			a = turned;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp01 (t);
		}

		/// <summary>Like Lerp, but the short way round the 360 degree wrap.</summary>
		public static float LerpAngle (float a, float b, float t)
		{
			float delta = Repeat (b - a, 360);
			return Lerp (a, a + (delta > 180 ? delta - 360 : delta), t);
		}

		public static float Repeat (float t, float length)
		{
			return t - (float)Math.Floor (t / length) * length;
		}

		public static float Clamp01 (float value)
		{
			return Math.Max (0, Math.Min (1, value));
		}

		public static float Atan2 (float y, float x)
		{
			return (float)Math.Atan2 (y, x);
		}
	}

	public struct Color
	{
		public float r, g, b;

		public Color (float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public override string ToString ()
		{
			return new Vector3 (r, g, b).ToString ();
		}
	}
}
