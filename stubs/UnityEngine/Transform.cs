// Stand-in for the Unity engine (UnityEngine): Transform and the value types the scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 localPos, localAngles;
		Transform parentT;
		internal List<Transform> children = new List<Transform> ();

		// Unity keeps the world pose when the parent changes.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position, e = eulerAngles;
				if (parentT != null)
					parentT.children.Remove (this);
				parentT = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				eulerAngles = e;
			}
		}

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.position + parentT.TransformDirection (localPos); }
			set { localPos = parentT == null ? value : parentT.Rotate (value - parentT.position, -1); }
		}

		// Angles are kept in 0..360, as Unity reports them.
		public Vector3 localEulerAngles
		{
			get { return localAngles; }
			set { localAngles = Wrap (value); }
		}

		// World angles add up the parents' ones, which holds while the parents turn about one axis.
		public Vector3 eulerAngles
		{
			get { return parentT == null ? localAngles : Wrap (parentT.eulerAngles + localAngles); }
			set { localAngles = Wrap (parentT == null ? value : value - parentT.eulerAngles); }
		}

		public Vector3 up { get { return TransformDirection (Vector3.up); } }

		public Vector3 TransformDirection (Vector3 direction)
		{
			return Rotate (direction, 1);
		}

		public Transform Find (string name)
		{
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}

		// Unity turns about z, then x, then y; the inverse goes back the other way.
		Vector3 Rotate (Vector3 v, int sign)
		{
			Vector3 e = eulerAngles * (sign * (float)Math.PI / 180);
			return sign > 0 ? Turn (Turn (Turn (v, 2, e.z), 0, e.x), 1, e.y) : Turn (Turn (Turn (v, 1, e.y), 0, e.x), 2, e.z);
		}

		// Turns v about one axis (0 x, 1 y, 2 z) the way Unity's left-handed axes turn.
		static Vector3 Turn (Vector3 v, int axis, float a)
		{
			float c = (float)Math.Cos (a), s = (float)Math.Sin (a);
			if (axis == 0)
				return new Vector3 (v.x, v.y * c - v.z * s, v.y * s + v.z * c);
			if (axis == 1)
				return new Vector3 (v.x * c + v.z * s, v.y, v.z * c - v.x * s);
			return new Vector3 (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}

		static Vector3 Wrap (Vector3 v)
		{
			return new Vector3 (Wrap (v.x), Wrap (v.y), Wrap (v.z));
		}

		static float Wrap (float angle)
		{
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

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
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	// Keeps the Euler angles it was made from.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}
}
