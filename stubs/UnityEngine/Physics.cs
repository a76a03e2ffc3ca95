// Stand-in for the Unity engine (UnityEngine): colliders, ray casts and the components the scripts
// read or set (rigidbody, renderer, animator, audio, sprites).
using System;
using System.Linq;

namespace UnityEngine
{
	// A box of this size around its object, not turned with it.
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class CharacterController : Collider
	{
		public void Move (Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest box of an active collider on the ray; boxes the ray starts in are not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction * (1 / (float)Math.Sqrt (direction.x * direction.x + direction.y * direction.y + direction.z * direction.z));
			float best = maxDistance;
			foreach (Collider box in Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<Collider> ()))
			{
				Vector3 p = box.transform.position;
				float near = 0, far = best;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					float lo = p[i] - box.size[i] / 2, hi = p[i] + box.size[i] / 2;
					inside &= origin[i] >= lo && origin[i] <= hi;
					if (d[i] == 0)
					{
						if (origin[i] < lo || origin[i] > hi)
							far = -1;
						continue;
					}
					float t1 = (lo - origin[i]) / d[i], t2 = (hi - origin[i]) / d[i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (!inside && near <= far)
				{
					best = near;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		Material own = new Material ();

		public Material material { get { return own; } }
	}

	public class Animator : Behaviour
	{
		// The state last played.
		public string played;

		public void Play (string stateName)
		{
			played = stateName;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
	}

	public class Sprite : Object
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}
}
