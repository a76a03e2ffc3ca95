// Stand-in for the Unity engine (UnityEngine): objects, components, their messages and the frame
// loop that Unity runs. It holds only what the scripts in src/ and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Unity destroys at the end of the frame: a component leaves its object, an object the scene.
		public static void Destroy (Object obj)
		{
			Engine.destroyed.Add (obj);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy (null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only the flag changes here: Unity runs Awake and OnEnable as soon as an object is
		/// activated, while this stub leaves Awake to the next Frame and never calls OnEnable or
		/// OnDisable.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		internal void Remove (Component component)
		{
			components.Remove (component);
		}

		// Calls the method on every script of the object, private ones included, as Unity does.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ())
				behaviour.Call (methodName, value);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// Gives null for any tag with no active match; Unity throws instead when the tag is
			// not defined.
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component component in components.Where (c => !(c is Transform)))
				copy.components.Add (component.Copy (copy));
			foreach (Transform child in transform.children)
				child.gameObject.Copy (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Copy (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		// Runs the routine up to its first yield; the frame loop resumes it when its wait is over.
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (new Engine.Routine { owner = this, steps = routine });
		}

		public void StopAllCoroutines ()
		{
			Engine.routines.RemoveAll (r => r.owner == this);
		}

		internal void Call (string method, object value = null)
		{
			// A method that no script has is skipped silently here, whereas Unity's SendMessage
			// logs an error by default when nothing receives it.
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new object[] { value });
		}

		internal override Component Copy (GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy (owner);
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The player loop: what Unity does each frame, for the example and the tests to call.
	public static class Engine
	{
		public const float step = 0.02f;
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		public static bool quit;
		internal static List<Object> destroyed = new List<Object> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static int nextScene = -1;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float until;
		}

		internal static void Resume (Routine routine)
		{
			if (routine.steps.MoveNext ())
			{
				WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
				routine.until = Time.time + (wait == null ? 0 : wait.seconds);
				routines.Add (routine);
			}
		}

		static List<MonoBehaviour> Live ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
		}

		// The old scene's objects go; the new one is built, awoken and started.
		public static void LoadScene (int index)
		{
			objects.Clear ();
			routines.Clear ();
			destroyed.Clear ();
			Application.loadedLevel = index;
			scenes[index].build ();
			Wake ();
		}

		// Awake once an object is active, Start before a behaviour's first Update.
		static void Wake ()
		{
			List<MonoBehaviour> waiting;
			while ((waiting = Live ().Where (b => !b.awoken || (b.enabled && !b.started)).ToList ()).Count > 0)
				foreach (MonoBehaviour b in waiting)
				{
					if (!b.awoken)
					{
						b.awoken = true;
						b.Call ("Awake");
					}
					else
					{
						b.started = true;
						b.Call ("Start");
					}
				}
		}

		public static void Broadcast (string message, object value = null)
		{
			foreach (MonoBehaviour b in Live ())
				b.Call (message, value);
		}

		public static void Frame ()
		{
			Wake ();
			// Each frame is a fixed 0.02 s times timeScale, where Unity measures the real time
			// since the last frame.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live ().Where (b => b.enabled && b.started))
				b.Call ("Update");
			// Coroutines wait in scaled time and end with their object.
			foreach (Routine routine in routines.ToList ())
			{
				if (!routine.owner.gameObject.activeInHierarchy)
					routines.Remove (routine);
				else if (Time.time >= routine.until)
				{
					routines.Remove (routine);
					Resume (routine);
				}
			}
			foreach (MonoBehaviour b in Live ().Where (b => b.enabled && b.started))
				b.Call ("LateUpdate");
			// Destroyed components and objects, like the old scene's objects in LoadScene, leave
			// without the OnDestroy call Unity makes.
			foreach (Object o in destroyed)
			{
				if (o is Component)
					((Component)o).gameObject.Remove ((Component)o);
				else
					Remove ((GameObject)o);
			}
			destroyed.Clear ();
			if (nextScene >= 0)
			{
				int index = nextScene;
				nextScene = -1;
				LoadScene (index);
			}
		}

		static void Remove (GameObject o)
		{
			objects.Remove (o);
			foreach (Transform child in o.transform.children)
				Remove (child.gameObject);
		}
	}
}
