// Stand-in for the Unity engine's player loop, the host's part: it keeps the scene's objects and
// the registered assets, wakes components (Awake, OnEnable), runs one frame a call (Start before
// a component's first Update, then Update and OnGUI), calls OnDestroy, and takes the input that
// the host gives for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		internal static Vector2? click;
		private static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo> ();

		/// <summary>
		/// Runs one frame with the given delta time.
		/// </summary>
		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject go in Scene ()) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour) {
						behaviours.Add ((MonoBehaviour)c);
					}
				}
			}
			foreach (MonoBehaviour mb in behaviours) {
				if (Live (mb) && !mb.started) {
					mb.started = true;
					IEnumerator routine = Call (mb, "Start") as IEnumerator;
					if (routine != null) {
						mb.StartCoroutine (routine);
					}
				}
			}
			foreach (string message in new[] { "Update", "OnGUI" }) {
				foreach (MonoBehaviour mb in behaviours) {
					if (Live (mb) && mb.started) {
						Call (mb, message);
					}
				}
			}
			Input.previous = Input.button;
			click = null;
		}

		/// <summary>
		/// Makes the tree an asset (a prefab) that is never woken or updated; a path registers it
		/// for Resources.Load.
		/// </summary>
		public static void Prefab (GameObject root, string path)
		{
			root.asset = true;
			root.activeSelf = true;
			if (path != null) {
				assets [path] = root;
			}
		}

		/// <summary>
		/// Sets the mouse position and button state that the next frames read.
		/// </summary>
		public static void Mouse (Vector3 position, bool pressed)
		{
			Input.mousePosition = position;
			Input.button = pressed;
		}

		/// <summary>
		/// A click at a GUI point in the next frame.
		/// </summary>
		public static void Click (float x, float y)
		{
			click = new Vector2 (x, y);
		}

		/// <summary>
		/// Destroys every object and asset and clears time, input, the level name and PlayerPrefs.
		/// </summary>
		public static void Reset ()
		{
			Unload (true);
			objects.Clear ();
			assets.Clear ();
			Time.time = 0;
			Time.deltaTime = 0;
			Mouse (Vector3.zero, false);
			Input.previous = false;
			click = null;
			Application.loadedLevelName = null;
			PlayerPrefs.DeleteAll ();
		}

		internal static void Unload (bool all)
		{
			foreach (GameObject go in Scene ()) {
				if (!go.destroyed && go.transform.parent == null && (all || !go.keepOnLoad)) {
					DestroyTree (go);
				}
			}
		}

		private static List<GameObject> Scene ()
		{
			return objects.FindAll (go => !go.destroyed && !go.root.asset);
		}

		private static bool Live (MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awoken && mb.gameObject.activeInHierarchy;
		}

		internal static void Wake (GameObject go)
		{
			if (go.root.asset || !go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.awoken) {
					mb.awoken = true;
					Call (mb, "Awake");
					Call (mb, "OnEnable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Wake (child.gameObject);
			}
		}

		internal static void DestroyTree (GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components.ToArray ()) {
				Destroyed (c);
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				DestroyTree (child.gameObject);
			}
		}

		internal static void Destroyed (Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken && !mb.destroyed) {
				Call (mb, "OnDestroy");
			}
			c.destroyed = true;
		}

		/// <summary>
		/// Calls a method by name, private ones and those of base classes included, as the engine
		/// sends its messages; a component without it is left alone.
		/// </summary>
		internal static object Call (Component c, string method)
		{
			string key = c.GetType ().FullName + "." + method;
			MethodInfo m;
			if (!s_Methods.TryGetValue (key, out m)) {
				for (Type t = c.GetType (); m == null && t != typeof(Component); t = t.BaseType) {
					m = t.GetMethod (method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				}
				s_Methods [key] = m;
			}
			return m == null ? null : m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
