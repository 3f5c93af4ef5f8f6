// Stand-in for the Unity engine (a host program, not rebuilt): the small value types and maths that the
// scripts use, with only the members they call.
using System.Globalization;

namespace UnityEngine
{
	public record struct Vector2(float x, float y)
	{
		public float sqrMagnitude => x * x + y * y;
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		/// <summary>
		/// Any index other than 0 or 1 gives z here; Unity throws for indexes outside 0 to 2.
		/// </summary>
		public float this[int index] => index == 0 ? x : index == 1 ? y : z;
		public float magnitude => System.MathF.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	// Keeps the Euler angles it is made from.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public record struct Rect(float x, float y, float width, float height)
	{
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public record struct Matrix4x4(System.Numerics.Matrix4x4 value)
	{
		public static Matrix4x4 identity => new Matrix4x4(System.Numerics.Matrix4x4.Identity);
		public static Matrix4x4 zero => new Matrix4x4(default(System.Numerics.Matrix4x4));

		public Matrix4x4 inverse => new Matrix4x4(System.Numerics.Matrix4x4.Invert(value, out System.Numerics.Matrix4x4 result) ? result : default);

		public Vector3 MultiplyPoint3x4(Vector3 point)
		{
			System.Numerics.Vector3 p = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), value);
			return new Vector3(p.X, p.Y, p.Z);
		}
	}

	public record struct Color(float r, float g, float b, float a);

	public struct Bounds
	{
		public Vector3 min, max;

		public Bounds(Vector3 center, Vector3 size)
		{
			min = center - size * 0.5f;
			max = center + size * 0.5f;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Abs(float f) => System.MathF.Abs(f);
		public static float Round(float f) => System.MathF.Round(f);

		// A critically damped spring towards target, its speed capped at maxSpeed; it does not overshoot.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime, float maxSpeed, float deltaTime)
		{
			// Unity raises smoothTime to at least 0.0001 and approximates the exponential; this
			// stub does neither. Results therefore differ slightly, and a zero smoothTime divides
			// by zero.
			float omega = 2f / smoothTime;
			float maxChange = maxSpeed * smoothTime;
			float change = Clamp(current - target, -maxChange, maxChange);
			float goal = current - change;
			float temp = (currentVelocity + omega * change) * deltaTime;
			float decay = System.MathF.Exp(-omega * deltaTime);
			currentVelocity = (currentVelocity - omega * temp) * decay;
			float result = goal + (change + temp) * decay;
			if ((target - current > 0f) == (result > target))
			{
				currentVelocity = 0f;
				return target;
			}
			return result;
		}
	}
}
