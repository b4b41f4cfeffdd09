// Stand-in for the Unity engine's math types: Vector3, Vector2, Quaternion, Mathf and Random,
// handing the vector and quaternion math on to System.Numerics.
using N = System.Numerics;

namespace UnityEngine {
	/// <summary>
	/// Vector and quaternion math is handed to System.Numerics, and Random to System.Random, so a
	/// given seed yields other numbers than in Unity.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
		public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
		public static Vector3 operator -(Vector3 a) => -(N.Vector3)a;
		public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
		public static Vector3 operator *(float d, Vector3 a) => (N.Vector3)a * d;

		public float magnitude => ((N.Vector3)this).Length();
		/// <summary>
		/// Unity returns zero for any magnitude below 1e-5; here only an exact zero does.
		/// </summary>
		public Vector3 normalized => magnitude > 0 ? N.Vector3.Normalize(this) : zero;
		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
		public static float Dot(Vector3 a, Vector3 b) => N.Vector3.Dot(a, b);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => N.Vector3.Lerp(a, b, Mathf.Clamp01(t));
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion {
		N.Quaternion q;
		Quaternion(N.Quaternion q) => this.q = q;

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		const float Rad = System.MathF.PI / 180f;

		/// <summary>Degrees, turned about z, then x, then y, as the engine does.</summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
		public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.normalized, angle * Rad));
		public static Quaternion Inverse(Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));

		public static Quaternion LookRotation(Vector3 forward) {
			N.Vector3 z = forward.normalized;
			if (z == N.Vector3.Zero) return identity;
			N.Vector3 x = N.Vector3.Cross(N.Vector3.UnitY, z);
			x = x == N.Vector3.Zero ? N.Vector3.UnitX : N.Vector3.Normalize(x);
			N.Vector3 y = N.Vector3.Cross(z, x);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(N.Quaternion.Concatenate(b.q, a.q));
		public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);
	}

	public static class Mathf {
		public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Floor(float f) => System.MathF.Floor(f);
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		/// <summary>The max is left out.</summary>
		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
		/// <summary>
		/// Unity's float Range can return max; NextDouble stays below 1, so max is never returned
		/// here.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}
