// Stand-in for the Unity engine (UnityEngine): the value types and maths that game.cs calls.
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	// Only the scale is kept: the stand-in draws nothing, and the host's screen is the layout's size.
	public struct Matrix4x4 {
		public Vector3 scale;

		public static Matrix4x4 Scale(Vector3 scale) {
			return new Matrix4x4 { scale = scale };
		}

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) {
			return Scale(scale);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public static float Ceil(float f) {
			return (float)System.Math.Ceiling(f);
		}
	}
}
