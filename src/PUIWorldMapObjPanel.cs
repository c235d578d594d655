/*
 * Collects world map objects once in Awake and culls them every frame by their vertical viewport
 * position. Awake takes each child of the HorGroup children of tmParent as a cullable object. When
 * clearObject is set, it also groups that child's Position-named children by the id after the
 * first dash. SetClear and the OnClear coroutine look up that id and switch every object in the
 * group to its cleared or default look.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PUIWorldMapObjPanel : PUIBase
{
	public Transform		tmParent;
	public bool				clearObject	= false;
	public float			viewportAddGap	= 0.15f;

	List<GameObject>								m_listObject = new List<GameObject>();
	Dictionary<string, List<PUIWorldMapObject>>		m_hashObject = new Dictionary<string, List<PUIWorldMapObject>>();

	public override void Awake()
	{
		base.Awake();
		
		// Falls back to this transform when no parent is assigned; only children named exactly
		// HorGroup are scanned.
		if (null == tmParent) tmParent = this.transform;
		for (int i=0; i<tmParent.childCount; i++)
		{
			Transform tmHorGroup = tmParent.GetChild(i);
			if (!tmHorGroup.name.Equals("HorGroup")) continue;

			_UpdateObject(tmHorGroup);
		}
	}

	void Update()
	{
		Camera cam = UICamera.first.cachedCamera;
		if (null == cam) return;
		
		for (int i=0, nMax=m_listObject.Count; i<nMax; i++)
		{
			m_listObject[i].SetActive(IsViewIn(cam, m_listObject[i].transform.position, viewportAddGap));
		}
	}

	public void SetClear(string id, bool IsClear, bool IsAnimation)
	{
		List<PUIWorldMapObject> listObject = null;
		if (m_hashObject.TryGetValue(id, out listObject))
		{
			for (int i=0, nMax=listObject.Count; i<nMax; i++)
			{
				listObject[i].SetClear(IsClear, IsAnimation);
			}
		}
	}

	public IEnumerator OnClear(string id, bool IsClear, bool IsAnimation)
	{
		List<PUIWorldMapObject> listObject = null;
		if (m_hashObject.TryGetValue(id, out listObject))
		{
			for (int i=0, nMax=listObject.Count; i<nMax; i++)
			{
				listObject[i].SetClear(IsClear, IsAnimation);
				// Waits 0.3 seconds after each object, including the last, so a group of three
				// finishes after 0.9 seconds; an unknown id ends at once.
				yield return new WaitForSeconds(0.3f);
			}
		}
	}

	void _UpdateObject(Transform tm)
	{
		for (int i=0; i<tm.childCount; i++)
		{
			Transform tmChild = tm.GetChild(i);
			GameObject goChild = tmChild.gameObject;
			m_listObject.Add(goChild);

			if (clearObject)
			{
				_UpdateClearObject(tmChild);
			}
		}
	}

	void _UpdateClearObject(Transform tm)
	{
		for (int i=0; i<tm.childCount; i++)
		{
			Transform tmChild = tm.GetChild(i);
			GameObject goChild = tmChild.gameObject;

			if (tmChild.name.StartsWith("Position"))
			{
				// The id is the part after the first dash, e.g. Position-12 gives key 12 and
				// Position-3-a gives 3; a name with no dash leaves strSplit[1] out of range.
				string[] strSplit = tmChild.name.Split('-');
				List<PUIWorldMapObject> listObject = null;
				if (!m_hashObject.TryGetValue(strSplit[1], out listObject))
				{
					listObject = new List<PUIWorldMapObject>();
					m_hashObject.Add(strSplit[1], listObject);
				}

				PUIWorldMapObject cell = goChild.GetComponent<PUIWorldMapObject>();
				if (null == cell)
				{
					// Adds the component when it is missing, so every grouped child has one to
					// switch.
					cell = goChild.AddComponent<PUIWorldMapObject>();
				}

				listObject.Add(cell);
			}
		}
	}

	public static bool IsViewIn(Camera cam, Vector3 vPos, float fViewGap)
	{
		Vector3 vView = cam.WorldToViewportPoint(vPos);
		// Only y is tested: with the default gap of 0.15 an object stays active for viewport y
		// from -0.15 to 1.15, whatever its x.
		if (0.0f-fViewGap > vView.y) return false;
		if (1.0f+fViewGap < vView.y) return false;

		return true;
	}
}
