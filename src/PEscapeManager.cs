using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The device back key: goes to the newest pushed object that is still active, as the method it
/// was pushed with. With none, the map's exit popup opens.
/// </summary>
public class PEscapeManager : GSingletonMono<PEscapeManager>
{
	class Entry
	{
		public GameObject go;
		public string method;
	}

	List<Entry> m_listEntry = new List<Entry>();

	public void Push(GameObject go, string method)
	{
		Pop(go);
		Entry entry = new Entry();
		entry.go = go;
		entry.method = method;
		m_listEntry.Add(entry);
	}

	public void Pop(GameObject go)
	{
		m_listEntry.RemoveAll(e => e.go == go || null == e.go);
	}

	void Update()
	{
		if (false == Input.GetKeyDown(KeyCode.Escape))
		{
			return;
		}

		for (int i = m_listEntry.Count - 1; i >= 0; i--)
		{
			Entry entry = m_listEntry[i];
			if (null != entry.go && entry.go.activeInHierarchy)
			{
				entry.go.SendMessage(entry.method);
				return;
			}
		}

		if (GSingletonMono<PWorldMapUIManager>.IsValid())
		{
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupAppClose.gameObject.SetActive(true);
		}
	}
}
