// Does what Unity's scene loading does for the scripts: objects at paths, and components whose public object fields are filled with blank children.
using System;
using System.Reflection;
using UnityEngine;

public static class Build
{
	/// <summary>The object at the path under the parent (a root when null), making each missing part.</summary>
	public static GameObject Path(GameObject parent, string path)
	{
		Transform tm = null == parent ? null : parent.transform;
		foreach (string part in path.Split('/'))
		{
			Transform child = null == tm ? null : tm.Find(part);
			if (null == child)
			{
				child = new GameObject(part).transform;
				child.SetParent(tm);
			}
			tm = child;
		}
		return tm.gameObject;
	}

	/// <summary>Adds the component at the path and fills it as a scene would.</summary>
	public static T Add<T>(GameObject parent, string path) where T : Component
	{
		return (T)Add(Path(parent, path), typeof(T));
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return (T)Add(go, typeof(T));
	}

	/// <summary>
	/// Adds the component (or takes the one there) and gives each of its null public fields of a
	/// GameObject, Transform or component type a blank child named after the field; an array
	/// field gets three, named field-0..2.
	/// </summary>
	public static Component Add(GameObject go, Type type, int depth = 0)
	{
		Component c = go.GetComponent(type) ?? go.AddComponent(type);
		if (4 < depth) return c;
		foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (null != f.GetValue(c) || f.DeclaringType.Namespace == "UnityEngine") continue;
			Type ft = f.FieldType;
			if (ft.IsArray && IsObject(ft.GetElementType()))
			{
				Array arr = Array.CreateInstance(ft.GetElementType(), 3);
				for (int i = 0; i < 3; i++) arr.SetValue(Blank(go, f.Name + "-" + i, ft.GetElementType(), depth), i);
				f.SetValue(c, arr);
			}
			else if (IsObject(ft))
			{
				f.SetValue(c, Blank(go, f.Name, ft, depth));
			}
		}
		return c;
	}

	static bool IsObject(Type t)
	{
		return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
	}

	static object Blank(GameObject parent, string name, Type t, int depth)
	{
		GameObject child = Path(parent, name);
		if (t == typeof(GameObject)) return child;
		if (t == typeof(Transform)) return child.transform;
		return Add(child, t, depth + 1);
	}

	/// <summary>Registers a prefab the scripts load by path, built on first load.</summary>
	public static void Prefab(string path, Action<GameObject> build)
	{
		Resources.prefabs[path] = () =>
		{
			GameObject go = new GameObject(System.IO.Path.GetFileName(path));
			build(go);
			return go;
		};
	}
}
