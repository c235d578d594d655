// Stand-in for Unity's GameObject: the object tree, activation, components, SendMessage and Find by path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_dontDestroy;
		bool m_active = true;
		readonly Transform m_transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			Runtime.roots.Add(this);
		}
		GameObject(string name, Transform tm)
		{
			this.name = name;
			m_transform = tm;
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy
		{
			get { return !m_destroyed && m_active && (null == m_transform.m_parent || m_transform.m_parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			bool was = activeInHierarchy;
			m_active = value;
			if (!was && activeInHierarchy) Runtime.Activate(this);
			else if (was && !activeInHierarchy) Runtime.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.m_gameObject = this;
			m_components.Add(c);
			if (activeInHierarchy && c is Behaviour) Runtime.Wake((Behaviour)c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
			{
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			foreach (GameObject go in Walk(includeInactive))
			{
				Component c = go.GetComponent(typeof(T));
				if (null != c) return (T)(object)c;
			}
			return default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			foreach (GameObject go in Walk(includeInactive))
			{
				foreach (Component c in go.m_components)
				{
					if (!c.m_destroyed && c is T) list.Add((T)(object)c);
				}
			}
			return list.ToArray();
		}

		// This object, even when inactive, as Unity searches it, and its children, depth first; inactive children only when asked.
		internal IEnumerable<GameObject> Walk(bool includeInactive, bool self = true)
		{
			if (m_destroyed || (!self && !includeInactive && !activeInHierarchy)) yield break;
			yield return this;
			foreach (Transform child in m_transform.m_children.ToArray())
			{
				foreach (GameObject go in child.gameObject.Walk(includeInactive, false)) yield return go;
			}
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			object[] args = null == value ? new object[0] : new object[] { value };
			if (!SendMessageArgs(methodName, args) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError(string.Format("SendMessage {0} has no receiver!", methodName));
			}
		}
		// Calls the named method, public or private, on every MonoBehaviour of this object; false when none has it.
		public bool SendMessageArgs(string methodName, object[] args)
		{
			bool found = false;
			foreach (Component c in m_components.ToArray())
			{
				if (c is MonoBehaviour && !c.m_destroyed)
				{
					found |= Runtime.Call(c, methodName, args, true);
				}
			}
			return found;
		}

		public static GameObject Find(string name)
		{
			bool anchored = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Runtime.AllObjects())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform tm = go.transform;
				bool match = true;
				for (int i = parts.Length - 1; i >= 0; i--, tm = tm.m_parent)
				{
					if (null == tm || tm.name != parts[i]) { match = false; break; }
				}
				if (match && (!anchored || null == tm)) return go;
			}
			return null;
		}

		internal void RemoveComponent(Component c)
		{
			if (c is Behaviour && activeInHierarchy) Runtime.Disable((Behaviour)c, true);
			c.m_destroyed = true;
			m_components.Remove(c);
		}

		internal void DestroyTree()
		{
			if (m_destroyed) return;
			if (activeInHierarchy) Runtime.Deactivate(this);
			foreach (GameObject go in Walk(true))
			{
				foreach (Component c in go.m_components)
				{
					// OnDestroy goes here to every MonoBehaviour in the tree, inactive and
					// never-active ones included, whereas Unity calls it only on objects that have
					// been active.
					if (c is MonoBehaviour) Runtime.Call(c, "OnDestroy", new object[0], false);
					Runtime.StopCoroutines(c as MonoBehaviour);
				}
			}
			foreach (GameObject go in new List<GameObject>(Walk(true)))
			{
				go.m_destroyed = true;
				foreach (Component c in go.m_components) c.m_destroyed = true;
			}
			m_transform.SetParent(null);
			Runtime.roots.Remove(this);
		}

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			Transform tm = (Transform)m_transform.CloneObject();
			tm.m_children = new List<Transform>();
			tm.m_parent = null;
			GameObject copy = new GameObject(name, tm);
			copy.m_active = m_active;
			tm.m_gameObject = copy;
			copy.m_components.Add(tm);
			map[this] = copy;
			map[m_transform] = tm;
			foreach (Component c in m_components)
			{
				if (c is Transform) continue;
				Component cc = (Component)c.CloneObject();
				cc.m_gameObject = copy;
				if (cc is Behaviour) ((Behaviour)cc).ResetState();
				copy.m_components.Add(cc);
				map[c] = cc;
			}
			if (null == parent) Runtime.roots.Add(copy);
			else tm.SetParent(parent);
			foreach (Transform child in m_transform.m_children) child.gameObject.CloneTree(tm, map);
			return copy;
		}
	}
}
