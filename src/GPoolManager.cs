using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes objects from prefabs under Resources and reuses the ones given back by Delete.
/// </summary>
public class GPoolManager : MonoBehaviour
{
	Dictionary<string, Stack<GameObject>> m_hashPool = new Dictionary<string, Stack<GameObject>>();
	Dictionary<GameObject, string> m_hashPath = new Dictionary<GameObject, string>();

	/// <summary>
	/// Null when there is no prefab at the path.
	/// </summary>
	public GameObject Add(string path, Transform parent)
	{
		GameObject go = null;
		Stack<GameObject> pool = null;
		if (m_hashPool.TryGetValue(path, out pool))
		{
			while (0 < pool.Count && null == go)
			{
				go = pool.Pop();
			}
		}
		if (null == go)
		{
			Object prefab = Resources.Load(path);
			if (null == prefab)
			{
				Debug.LogError("GPoolManager:Add() not found prefab " + path);
				return null;
			}
			go = Instantiate(prefab) as GameObject;
			m_hashPath[go] = path;
		}

		Transform tm = go.transform;
		tm.parent = parent;
		tm.localPosition = Vector3.zero;
		tm.localScale = Vector3.one;
		go.SetActive(true);
		return go;
	}

	/// <summary>
	/// Keeps an object made by Add for later; any other object is destroyed.
	/// </summary>
	public void Delete(GameObject go)
	{
		if (null == go)
		{
			return;
		}
		string path = null;
		if (false == m_hashPath.TryGetValue(go, out path))
		{
			Destroy(go);
			return;
		}
		go.SetActive(false);
		go.transform.parent = this.transform;
		Stack<GameObject> pool = null;
		if (false == m_hashPool.TryGetValue(path, out pool))
		{
			pool = new Stack<GameObject>();
			m_hashPool.Add(path, pool);
		}
		pool.Push(go);
	}
}
