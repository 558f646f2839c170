/*
 * Stand-in for the Unity engine: Quaternion, handing its maths to System.Numerics.
 */
using N = System.Numerics;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		static N.Quaternion In(Quaternion q) { return new N.Quaternion(q.x, q.y, q.z, q.w); }
		static Quaternion Out(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return Out(In(a) * In(b));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), In(q));
			return new Vector3(r.X, r.Y, r.Z);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return Out(N.Quaternion.Inverse(In(q)));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return Out(N.Quaternion.Lerp(In(a), In(b), Mathf.Clamp01(t)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return Out(N.Quaternion.Slerp(In(a), In(b), Mathf.Clamp01(t)));
		}

		// Turns +Z toward forward, keeping up as near to upwards as it can; a zero forward gives identity.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			if (forward.magnitude < 1e-5f)
			{
				return identity;
			}
			N.Vector3 f = new N.Vector3(forward.x, forward.y, forward.z);
			return Out(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -f, new N.Vector3(upwards.x, upwards.y, upwards.z))));
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			return LookRotation(forward, Vector3.up);
		}
	}
}
