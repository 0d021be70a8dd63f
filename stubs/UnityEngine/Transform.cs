// Stand-in for the Unity engine's Transform: local position, rotation and scale under a parent,
// world values worked out through the parent chain, Find by name and Translate in local axes.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		private Transform m_Parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// As in the engine, a new parent keeps the world position, rotation and scale.
		/// </summary>
		public Transform parent {
			get { return m_Parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				Attach (value);
				rotation = r;
				position = p;
				localScale = value == null ? s : new Vector3 (s.x / value.lossyScale.x, s.y / value.lossyScale.y, s.z / value.lossyScale.z);
			}
		}

		internal void Attach (Transform newParent)
		{
			if (m_Parent != null) {
				m_Parent.children.Remove (this);
			}
			m_Parent = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Vector3 position {
			get { return m_Parent == null ? localPosition : m_Parent.TransformPoint (localPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse (m_Parent.rotation) * value; }
		}

		public Vector3 lossyScale {
			get { return m_Parent == null ? localScale : Vector3.Scale (m_Parent.lossyScale, localScale); }
		}

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale (localScale, p);
			return m_Parent == null ? inParent : m_Parent.TransformPoint (inParent);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 inParent = m_Parent == null ? p : m_Parent.InverseTransformPoint (p);
			Vector3 v = Quaternion.Inverse (localRotation) * (inParent - localPosition);
			return new Vector3 (v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public void Translate (float x, float y, float z)
		{
			position = position + rotation * new Vector3 (x, y, z);
		}

		/// <summary>
		/// Finds a child by name; a path such as "a/b" goes down one level a name.
		/// </summary>
		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				t = t.children.Find (c => c.name == part);
				if (t == null) {
					return null;
				}
			}
			return t;
		}
	}
}
