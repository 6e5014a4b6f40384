// Stands in for Unity's value types and math (UnityEngine): vectors, rotations, rects, Mathf, Random, Time.
// Quaternion here only carries Euler angles, and Matrix4x4 only a translation and a scale: the
// scripts build them and the stand-in reads them back, nothing more.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public void Normalize()
		{
			float length = (float)Math.Sqrt(x * x + y * y);
			if (length > 1e-5f) { x /= length; y /= length; } else { x = 0; y = 0; }
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = new Vector3(target.x - current.x, target.y - current.y, target.z - current.z);
			float distance = (float)Math.Sqrt(d.sqrMagnitude);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			float k = maxDistanceDelta / distance;
			return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}
	}

	public struct Matrix4x4
	{
		internal Vector3 translation, scale;

		public static Matrix4x4 identity { get { return TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1)); } }

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			// The rotation q is dropped, unlike Unity's TRS, which builds it into the matrix.
			return new Matrix4x4 { translation = pos, scale = s };
		}

		internal Vector2 Inverse(Vector2 point)
		{
			return new Vector2((point.x - translation.x) / scale.x, (point.y - translation.y) / scale.y);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		/// <summary>
		/// seed can only be set here; Unity's Random.seed could also be read.
		/// </summary>
		public static int seed { set { generator = new System.Random(value); } }

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max)
		{
			return min < max ? generator.Next(min, max) : min;
		}

		/// <summary>From min to max, both included.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * generator.Next(0x1000001) / 0x1000000;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float deltaTime;
		public static float timeScale = 1;

		public static float time { get { return (float)now; } }

		internal static void Reset()
		{
			now = 0;
			deltaTime = 0;
			timeScale = 1;
		}
	}
}
