// Stand-in for the Unity engine (UnityEngine): the scene's objects and components, with only the
// members that the game's scripts, the example and the tests call. Unity can't run here; see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Copies the object with its children and components; the copy's top is named "(Clone)".
		public static T Instantiate<T> (T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = source.Copy (null);
			copy.name = source.name + "(Clone)";
			return original is GameObject ? copy as T : copy.components[source.components.IndexOf (original as Component)] as T;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject gameObject in Engine.scene) {
				T found = gameObject.activeInHierarchy ? gameObject.GetComponent<T> () : null;
				if (found != null) return found;
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) { activeSelf = value; }

		public bool CompareTag (string tag) => this.tag == tag;

		public T AddComponent<T> () where T : Component, new () => Attach (new T ());

		T Attach<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			if (component is Behaviour behaviour && behaviour.enabled && activeInHierarchy) component.Call ("OnEnable");
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		// Depth first, on active objects only, this one first.
		public T GetComponentInChildren<T> ()
		{
			T found = activeInHierarchy ? GetComponent<T> () : default;
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		// Finds an active object by name.
		public static GameObject Find (string name) => Engine.scene.Find (o => o.name == name && o.activeInHierarchy);

		// Calls the method on every MonoBehaviour of this object that has it.
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				behaviour.Call (methodName, value);
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.SetParent (parent);
			foreach (Component component in components.Where (c => !(c is Transform)))
				copy.Attach (component.Copy ());
			foreach (Transform child in transform.children)
				child.gameObject.Copy (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		internal virtual Component Copy () => (Component)MemberwiseClone ();

		// Calls a method of this component by name, as the engine does for its messages; false when it has none.
		internal bool Call (string method, params object[] args)
		{
			MethodInfo found = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			found?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, found.GetParameters ().Length == 0 ? null : args, null);
			return found != null;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get => isEnabled;
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy) Call (value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy ();
			copy.started = false;
			return copy;
		}

		public static void print (object message) => Console.WriteLine (message);

		public void Invoke (string methodName, float time) => Engine.Schedule (this, methodName, time, 0, null);

		public void InvokeRepeating (string methodName, float time, float repeatRate) => Engine.Schedule (this, methodName, time, repeatRate, null);

		// Runs the coroutine up to its first yield at once, as the engine does.
		public void StartCoroutine (IEnumerator routine) => Engine.Resume (routine);
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent { get; private set; }
		public int childCount => children.Count;

		public Transform GetChild (int index) => children[index];

		// A direct child, active or not.
		public Transform Find (string name) => children.Find (c => c.name == name);

		public void SetParent (Transform parent)
		{
			this.parent?.children.Remove (this);
			this.parent = parent;
			parent?.children.Add (this);
		}
	}
}
