// Stand-in for the Unity engine: only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool (Object checkedObject)
		{
			return checkedObject != null && GameObject.scene.Contains (checkedObject as GameObject ?? ((Component)checkedObject).gameObject);
		}

		public static void Destroy (Object destroyed)
		{
			// Here destruction is immediate and only a GameObject is accepted. Unity delays it to
			// the end of the frame and can also destroy a single component.
			GameObject target = (GameObject)destroyed;
			if (target.activeInHierarchy)
				target.SendMessage ("OnDisable");
			foreach (Transform child in target.transform.children)
				Destroy (child.gameObject);
			GameObject.scene.Remove (target);
		}

		public static Object Instantiate (Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			foreach (Transform child in source.transform.children)
				((GameObject)Instantiate (child.gameObject)).transform.SetParent (copy.transform);
			foreach (Component part in source.components)
				copy.Add ((Component)part.MemberwiseClone ());
			return copy;
		}

		/// <summary>
		/// Inactive objects are searched here too, while Unity's FindObjectOfType skips them.
		/// </summary>
		public static T FindObjectOfType<T> ()
		{
			return GameObject.scene.Select (found => found.GetComponent<T> ()).FirstOrDefault (found => found != null);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add (this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)Add (Activator.CreateInstance<T> ());
		}

		internal Component Add (Component added)
		{
			added.gameObject = this;
			components.Add (added);
			// Awake runs here even on an inactive object, while Unity waits until the object is
			// first active.
			added.Call ("Awake");
			if (activeInHierarchy)
				added.Call ("OnEnable");
			MonoBehaviour.starting.Add (added);
			return added;
		}

		public void SetActive (bool value)
		{
			if (value != activeSelf)
				SendMessage (value ? "OnEnable" : "OnDisable");
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			return scene.FirstOrDefault (found => found.name == name && found.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return scene.FirstOrDefault (found => found.tag == tag && found.activeInHierarchy);
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component part in components.ToList ())
				part.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal void Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { value });
		}
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string name)
		{
			return children.FirstOrDefault (child => child.name == name);
		}

		public void SetParent (Transform newParent)
		{
			// The old parent keeps this child in its list here, while Unity detaches it.
			parent = newParent;
			newParent.children.Add (this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal static List<Component> starting = new List<Component> ();
		static List<(float time, MonoBehaviour target, string methodName)> invokes = new List<(float, MonoBehaviour, string)> ();
		static float clock;

		public void Invoke (string methodName, float time)
		{
			invokes.Add ((clock + time, this, methodName));
		}

		// The host's frame.
		public static void Step (float seconds)
		{
			foreach (Component part in starting.ToList ()) {
				starting.Remove (part);
				if (part)
					part.Call ("Start");
			}
			clock += seconds;
			foreach ((float time, MonoBehaviour target, string methodName) call in invokes.ToList ()) {
				if (call.time <= clock && invokes.Remove (call) && call.target)
					call.target.Call (call.methodName);
			}
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return GameObject.FindWithTag ("MainCamera").GetComponent<Camera> (); } }
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public Camera worldCamera;
	}

	public class SerializeField : Attribute { }

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static void Add (string path, GameObject prefab)
		{
			assets [path] = prefab;
			Object.Destroy (prefab);
		}

		public static Object Load (string path)
		{
			// A path that was never added throws here, while Unity returns null.
			return assets [path];
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the run, unlike Unity, which keeps them between runs.
		/// </summary>
		static Dictionary<string, int> stored = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			return stored.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			stored [key] = value;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }

	public class Image : Behaviour { }

	public class Toggle : Behaviour { public bool isOn; }

	public class InputField : Behaviour { public string text; }
}
