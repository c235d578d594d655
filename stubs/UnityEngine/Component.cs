// Stand-in for Unity's Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;
		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null) { m_gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		internal bool m_awoken, m_started, m_live;

		internal void ResetState() { m_awoken = m_started = m_live = false; }

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (null == m_gameObject || !m_gameObject.activeInHierarchy || !m_awoken) return;
				if (value) Runtime.Enable(this);
				else Runtime.Disable(this, false);
			}
		}
		public bool isActiveAndEnabled { get { return m_enabled && m_gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.StartCoroutine(this, routine); }
		public void StopCoroutine(Coroutine routine) { Runtime.StopCoroutine(routine); }
		public void StopAllCoroutines() { Runtime.StopCoroutines(this); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value); }
		}
		public Transform root { get { return null == m_parent ? this : m_parent.root; } }
		public int childCount { get { return m_children.Count; } }
		public Transform GetChild(int index) { return m_children[index]; }
		public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

		/// <summary>
		/// worldPositionStays is ignored, and localPosition is always kept, so the world position
		/// follows the new parent. Unity's one-argument SetParent and parent setter keep the world
		/// position instead.
		/// </summary>
		public void SetParent(Transform value) { SetParent(value, false); }
		public void SetParent(Transform value, bool worldPositionStays)
		{
			if (m_parent == value) return;
			bool was = gameObject.activeInHierarchy;
			if (null != m_parent) m_parent.m_children.Remove(this);
			else Runtime.roots.Remove(gameObject);
			m_parent = value;
			if (null != value) value.m_children.Add(this);
			else if (!gameObject.m_destroyed) Runtime.roots.Add(gameObject);
			if (!was && gameObject.activeInHierarchy) Runtime.Activate(gameObject);
			else if (was && !gameObject.activeInHierarchy) Runtime.Deactivate(gameObject);
		}

		// Positions add up along the tree; rotation and scale are not applied.
		public Vector3 position
		{
			get { return null == m_parent ? localPosition : m_parent.position + localPosition; }
			set { localPosition = null == m_parent ? value : value - m_parent.position; }
		}
		/// <summary>
		/// Unity also undoes rotation and scale here; this stub only subtracts the world position,
		/// matching its position rule.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 p) { return p - position; }

		// A child by its path of names, inactive ones included; null when absent.
		public Transform Find(string path)
		{
			Transform tm = this;
			foreach (string part in path.Split('/'))
			{
				Transform found = null;
				foreach (Transform child in tm.m_children)
				{
					if (child.name == part) { found = child; break; }
				}
				if (null == found) return null;
				tm = found;
			}
			return tm;
		}
		public Transform FindChild(string path) { return Find(path); }
	}
}
