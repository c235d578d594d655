// Stand-in for Unity's UnityEngine.Object: names, the fake null of destroyed objects, Instantiate, Destroy, DontDestroyOnLoad and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		string m_name;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return (o is Object || o == null) && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj)
		{
			if (IsNull(obj)) return;
			// This stub removes the object at once, while Unity only destroys it after the current
			// Update loop.
			if (obj is GameObject) ((GameObject)obj).DestroyTree();
			else if (obj is Component) ((Component)obj).gameObject.RemoveComponent((Component)obj);
			else obj.m_destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (null != go) go.transform.root.gameObject.m_dontDestroy = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Runtime.AllObjects())
			{
				if (!go.activeInHierarchy) continue;
				Component c = go.GetComponent(type);
				if (null != c) return c;
			}
			return null;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			// Anything other than a GameObject or Component fails this cast in the stub, whereas
			// Unity's Instantiate also copies other Objects such as a ScriptableObject.
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy;
			using (Runtime.Suspend())
			{
				copy = src.CloneTree(null, map);
				copy.name = src.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Value is Component) Remap(pair.Value, map);
				}
			}
			Runtime.Activate(copy);
			return original is GameObject ? copy : map[original];
		}

		// Points each field that referred into the original tree at its copy, as Unity does on Instantiate.
		static void Remap(Object obj, Dictionary<Object, Object> map)
		{
			for (Type t = obj.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(obj);
					Object o = v as Object;
					if (!ReferenceEquals(o, null) && map.TryGetValue(o, out Object mapped)) f.SetValue(obj, mapped);
					else if (v is Object[] arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						Array copy = Array.CreateInstance(f.FieldType.GetElementType(), arr.Length);
						for (int i = 0; i < arr.Length; i++)
							copy.SetValue(!ReferenceEquals(arr[i], null) && map.TryGetValue(arr[i], out Object m) ? m : arr[i], i);
						f.SetValue(obj, copy);
					}
				}
			}
		}

		internal Object CloneObject() { return (Object)MemberwiseClone(); }
	}
}
