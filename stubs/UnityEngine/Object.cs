// Stand-in for the Unity engine's UnityEngine.Object: names, Instantiate (a copy of a GameObject's
// whole tree, with references inside the tree pointed at the copies), Destroy, and the engine's
// rule that a destroyed object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name = "";
		internal bool destroyed;

		public virtual string name {
			get { return m_Name; }
			set { m_Name = value; }
		}

		public static bool operator == (Object a, Object b)
		{
			if (ReferenceEquals (a, null)) {
				return ReferenceEquals (b, null) || b.destroyed;
			}
			if (ReferenceEquals (b, null)) {
				return a.destroyed;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public static Object Instantiate (Object original)
		{
			// Unity can clone any Object, but in this stub an original that is not a GameObject
			// throws InvalidCastException here.
			Transform t = ((GameObject)original).transform;
			return Instantiate (original, t.position, t.rotation);
		}

		/// <summary>
		/// Copies the GameObject tree, sets the copy's world position and rotation, then wakes the
		/// copied components as the engine does.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>> ();
			GameObject copy = CopyTree ((GameObject)original, null, map, pairs);
			foreach (KeyValuePair<Component, Component> pair in pairs) {
				CopyFields (pair.Key, pair.Value, map);
			}
			copy.transform.rotation = rotation;
			copy.transform.position = position;
			Host.Wake (copy);
			return copy;
		}

		private static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			// The copy keeps the source's name unchanged, while Unity appends "(Clone)" to the
			// name of an instantiated copy.
			GameObject copy = new GameObject (source.name);
			copy.activeSelf = source.activeSelf;
			copy.transform.Attach (parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map [source] = copy;
			map [source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (c is Transform) {
					continue;
				}
				Component n = copy.Add (c.GetType ());
				map [c] = n;
				pairs.Add (new KeyValuePair<Component, Component> (c, n));
			}
			foreach (Transform child in source.transform.children) {
				CopyTree (child.gameObject, copy.transform, map, pairs);
			}
			return copy;
		}

		/// <summary>
		/// Copies the fields the engine would serialise: public ones that are not delegates.
		/// </summary>
		private static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			// Only public fields are copied here; Unity also copies private fields marked
			// SerializeField.
			foreach (FieldInfo f in from.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
				if (typeof(Delegate).IsAssignableFrom (f.FieldType) || f.IsDefined (typeof(NonSerializedAttribute), false)) {
					continue;
				}
				f.SetValue (to, MapValue (f.GetValue (from), map));
			}
		}

		private static object MapValue (object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals (o, null)) {
				Object mapped;
				return map.TryGetValue (o, out mapped) ? mapped : o;
			}
			Array array = value as Array;
			if (array != null) {
				Array a = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
				for (int i = 0; i < array.Length; i++) {
					a.SetValue (MapValue (array.GetValue (i), map), i);
				}
				return a;
			}
			IList list = value as IList;
			if (list != null) {
				IList l = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list) {
					l.Add (MapValue (item, map));
				}
				return l;
			}
			return value;
		}

		/// <summary>
		/// Destruction takes effect at once in this stub, while Unity defers it until after the
		/// current frame's update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Component c = obj as Component;
			if (c != null) {
				c.gameObject.components.Remove (c);
				Host.Destroyed (c);
				return;
			}
			GameObject go = (GameObject)obj;
			if (go.destroyed) {
				return;
			}
			go.transform.Attach (null);
			Host.DestroyTree (go);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).keepOnLoad = true;
		}
	}
}
