// Stand-in for the Unity engine's GameObject, Component, MonoBehaviour and Coroutine: components,
// the old `active` flag, messages by name, and coroutines that run straight to their end (each
// yield is taken as done, since nothing here waits on a frame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelf = true;
		internal bool keepOnLoad;
		internal bool asset;
		private readonly Transform m_Transform;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			m_Transform = (Transform)Add (typeof(Transform));
			Host.objects.Add (this);
		}

		public Transform transform {
			get { return m_Transform; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		/// <summary>
		/// Setting true wakes the components that were added while the object was inactive.
		/// </summary>
		public bool active {
			get { return activeSelf; }
			set {
				activeSelf = value;
				if (value) {
					Host.Wake (this);
				}
			}
		}

		internal GameObject root {
			get { return transform.parent == null ? this : transform.parent.gameObject.root; }
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActiveRecursively (bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children) {
				child.gameObject.SetActiveRecursively (state);
			}
			if (state) {
				Host.Wake (this);
			}
		}

		internal Component Add (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			T c = (T)Add (typeof(T));
			Host.Wake (this);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public Component GetComponent (string type)
		{
			return components.Find (c => c.GetType ().Name == type);
		}

		/// <summary>
		/// A component without the method is skipped silently here, whereas Unity's SendMessage
		/// with its default options logs an error when no component receives the message.
		/// </summary>
		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToArray ()) {
				Host.Call (c, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			while (routine.MoveNext ()) {
				IEnumerator inner = routine.Current as IEnumerator;
				if (inner != null) {
					StartCoroutine (inner);
				}
			}
			return new Coroutine ();
		}
	}

	public sealed class Coroutine
	{
	}
}
