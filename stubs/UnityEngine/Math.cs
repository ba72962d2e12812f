// Stand-in for the Unity engine's value types and math helpers (Vector2, Vector3, Quaternion, Color,
// Rect, Ray, RaycastHit, Mathf, Random): only the members that the game and its start use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0f)
		{
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		// As in the engine, two vectors are equal when they lie closer than 1e-5 to each other.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	// Holds the rotation as the Euler angles it was made from; only y turns are used.
	public struct Quaternion
	{
		internal Vector3 euler;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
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

		/// <summary>
		/// Prints as (x,y widthxheight) in whole numbers, such as (90,110 60x50); Unity's Rect
		/// names each field and shows two decimals.
		/// </summary>
		public override string ToString()
		{
			return "(" + x.ToString("F0") + "," + y.ToString("F0") + " " + width.ToString("F0") + "x" + height.ToString("F0") + ")";
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		/// <summary>
		/// Always the collider's own object here; Unity gives the hit rigidbody's transform when
		/// there is one.
		/// </summary>
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (System.Math.Abs(target - current) <= maxDelta)
				return target;
			return current + System.Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();

		// Integer range: min included, max excluded.
		public static int Range(int min, int max)
		{
			return s_random.Next(min, max);
		}
	}
}
