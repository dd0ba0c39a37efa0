// Stand-in for the Unity engine, not Unity itself: positions, rotations and a box-collider raycast,
// with only the members that the scripts, the start and the tests call.
using System;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;
		public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);

		internal N.Vector3 N => new N.Vector3(x, y, z);
		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		internal N.Quaternion q;

		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

		// The rotation that turns Vector3.forward to the given direction, keeping up up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Matrix4x4 m = N.Matrix4x4.CreateWorld(N.Vector3.Zero, -forward.N, N.Vector3.UnitY);
			return new Quaternion { q = N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)) };
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
			new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };

		public static Quaternion AngleAxis(float degrees, Vector3 axis) =>
			new Quaternion { q = N.Quaternion.CreateFromAxisAngle(axis.normalized.N, degrees * MathF.PI / 180) };

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };
		public static Vector3 operator *(Quaternion a, Vector3 v) => Vector3.From(N.Vector3.Transform(v.N, a.q));
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 point)
		{
			if (point - position is Vector3 d && d.magnitude > 0)
				rotation = Quaternion.LookRotation(d);
		}

		// Moves along this transform's own axes.
		public void Translate(Vector3 v) => position += rotation * v;
		public void Rotate(Vector3 axis, float degrees) => rotation = rotation * Quaternion.AngleAxis(degrees, axis);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	// An axis-aligned box of the given size around its object's position.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

		// The nearest box on an active object that the ray enters within maxDistance; a box that
		// holds the ray's origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Active().SelectMany(o => o.GetComponents<Collider>()))
			{
				Vector3 min = c.transform.position - c.size / 2, max = c.transform.position + c.size / 2;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				bool inside = true, miss = false;
				for (int i = 0; i < 3; i++)
				{
					inside &= min[i] < origin[i] && origin[i] < max[i];
					if (d[i] == 0)
					{
						miss |= origin[i] < min[i] || origin[i] > max[i];
						continue;
					}
					float a = (min[i] - origin[i]) / d[i], b = (max[i] - origin[i]) / d[i];
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (inside || miss || enter > exit || enter < 0 || enter > maxDistance)
					continue;
				maxDistance = enter;
				hit = new RaycastHit { collider = c, point = origin + d * enter };
			}
			return hit.collider != null;
		}
	}

	// Screen points map to the plane in front of the camera, one pixel a hundredth of a unit;
	// the camera's rotation is left out.
	public class Camera : Behaviour
	{
		const float unitsPerPixel = 0.01f;

		public Ray ScreenPointToRay(Vector3 p) =>
			new Ray(transform.position + new Vector3(p.x, p.y, 0) * unitsPerPixel, Vector3.forward);

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x / unitsPerPixel, d.y / unitsPerPixel, d.z);
		}
	}
}
