// Stand-in for the Unity engine: the value types, enums and small static classes that the game's scripts use.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// Kept as the Euler angles it was made from (each in [0,360)), so eulerAngles reads them back exactly.
	public struct Quaternion {
		public float x, y, z, w;
		Vector3 euler;

		public static Quaternion identity { get { return Euler (0, 0, 0); } }
		public Vector3 eulerAngles { get { return euler; } }

		static float Wrap (float angle) {
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}

		static Quaternion Axis (float angle, float ax, float ay, float az) {
			double half = angle * Math.PI / 360.0, s = Math.Sin (half);
			return new Quaternion { x = (float)(ax * s), y = (float)(ay * s), z = (float)(az * s), w = (float)Math.Cos (half) };
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			Quaternion q = Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);
			q.euler = new Vector3 (Wrap (x), Wrap (y), Wrap (z));
			return q;
		}

		public static Quaternion Euler (Vector3 e) { return Euler (e.x, e.y, e.z); }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float m = axis.magnitude;
			return Axis (angle, axis.x / m, axis.y / m, axis.z / m);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion {
				x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z
			};
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion { x = v.x, y = v.y, z = v.z } * new Quaternion { x = -q.x, y = -q.y, z = -q.z, w = q.w };
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Sign (float f) { return f >= 0f ? 1f : -1f; }

		// Equal within a millionth of the larger size.
		public static bool Approximately (float a, float b) { return Math.Abs (a - b) <= 1e-6f * Math.Max (1f, Math.Max (Math.Abs (a), Math.Abs (b))); }
	}

	public static class Random {
		static System.Random rng = new System.Random ();

		public static int seed { set { rng = new System.Random (value); } }

		public static int Range (int min, int max) { return rng.Next (min, max); }
	}

	public enum KeyCode { Space, LeftArrow, RightArrow, DownArrow, Escape }
	public enum TouchPhase { Began, Moved }
	public enum PlayMode { StopSameLayer, StopAll }
	public enum Space { World, Self }
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, LinuxPlayer }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
