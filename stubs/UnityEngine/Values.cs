// Stand-in for the Unity engine's value types and maths: only what the scripts and the host use.
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2 { x = v.x, y = v.y };
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator /(Vector3 a, float d) {
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0f);
		}

		/// <summary>
		/// Unity's Vector3 has no conversion to or from System.Numerics.Vector3. This stub adds one
		/// in each direction, and Ray uses it to normalise its direction.
		/// </summary>
		public static implicit operator System.Numerics.Vector3(Vector3 v) {
			return new System.Numerics.Vector3(v.x, v.y, v.z);
		}

		public static implicit operator Vector3(System.Numerics.Vector3 v) {
			return new Vector3(v.X, v.Y, v.Z);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f); } }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "(x {0}, y {1}, width {2}, height {3})", x, y, width, height);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = System.Numerics.Vector3.Normalize(direction);
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float)System.Math.PI / 180f;

		public static float Abs(float f) {
			return System.Math.Abs(f);
		}

		public static int Max(int a, int b) {
			return System.Math.Max(a, b);
		}

		public static float Sin(float f) {
			return (float)System.Math.Sin(f);
		}

		public static float Cos(float f) {
			return (float)System.Math.Cos(f);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		/// <summary>
		/// NextDouble never returns 1, unlike Unity's Random.value, whose range includes 1.
		/// </summary>
		public static float value { get { return (float)generator.NextDouble(); } }
	}
}
