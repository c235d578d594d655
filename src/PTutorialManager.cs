using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opens each tutorial once: the first Show of an id places the tutorial popup of that name
/// ("Prefabs/Tutorial/Tutorial-" + name) in the popup layer, and the id is kept as seen.
/// </summary>
public class PTutorialManager : MonoBehaviour
{
	public bool changed { get; set; }

	private List<int> m_listShown = new List<int>();

	public void Show(int id, string name)
	{
		if (m_listShown.Contains(id))
		{
			return;
		}
		m_listShown.Add(id);
		changed = true;

		GameObject go = Instantiate(Resources.Load("Prefabs/Tutorial/Tutorial-" + name)) as GameObject;
		Transform tm = go.transform;
		tm.parent = GSingletonMono<PWorldMapUIManager>.Inst.transform;
		tm.localPosition = Vector3.zero;
		tm.localScale = Vector3.one;
	}

	public bool Save(bool cloud)
	{
		if (false == cloud && false == changed) return false;
		PStorage.SetList(cloud, "pvz_tutorial_m_listShown", m_listShown);
		if (false == cloud) changed = false;
		return true;
	}

	public void Load(bool cloud)
	{
		m_listShown.Clear();
		foreach (string item in PStorage.GetList(cloud, "pvz_tutorial_m_listShown"))
		{
			m_listShown.Add(GValueParse.IntParse(item));
		}
		changed = cloud;
	}
}
