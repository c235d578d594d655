/*
 * Battle-zone popup that shows the remaining battle time, a timeline of past battle results, an
 * activity meter and a random pet facing a zombie. On enable it builds the timeline from
 * PBattleZoneManager's status list and spawns both characters from GPoolManager; on disable it
 * returns them all to the pool. FixedUpdate polls the manager on each physics step. It refreshes
 * the time label, shows the fight button again once no battle is running, and rebuilds the
 * timeline whenever the status count differs from cacheStatusCount.
 */
using UnityEngine;
using System.Collections.Generic;

public class PUIPopupBattleZone : PUIBase
{
	public Transform tmBtnFight;
	public UILabel lbBattleTime;
	public UIGrid grid;
	public PUIBattleZoneActivity bzActivity;

	/// <summary>
	/// Status count at the last timeline build. FixedUpdate compares it with the manager's count to
	/// detect new results.
	/// </summary>
	int cacheStatusCount;
	/// <summary>
	/// Timeline nodes taken from the pool. CleanNode returns them all and empties the list.
	/// </summary>
	List<GameObject> listNode = new List<GameObject>();

	GameObject goPet;
	GameObject goZombie;

	public override void Awake()
	{
		base.Awake();

		Debug.Log("PUIPopupBattleZone:Awake()");
	}

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");

		Debug.Log("PUIPopupBattleZone:OnEnable()");

		// The fight button is offered only while no battle is running, and the activity meter
		// reads 5 when idle.
		tmBtnFight.gameObject.SetActive(!GSingletonMono<PBattleZoneManager>.Inst.IsPlay);
		bzActivity.SetValue(GSingletonMono<PBattleZoneManager>.Inst.IsPlay ? GSingletonMono<PBattleZoneManager>.Inst.activity : 5);
		MakeNode();
		MakePet();
		MakeZombie();
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);

		CleanPets();
		CleanNode();
		GSingletonMono<PBattleZoneManager>.Inst.HideNew();
	}

	void CleanNode()
	{
		for(int i=0;i<listNode.Count;i++)
		{
			// Win nodes get Term before they return to the pool; defeat nodes are released
			// directly.
			var win = listNode[i].GetComponent<PUIBattleZoneWin>();
			if (null != win) {
				win.Term();
			}
			GSingletonMono<GPoolManager>.Inst.Delete(listNode[i]);
		}
		listNode.Clear();
	}

	void CleanPets()
	{
		if (null != goPet) {
			GSingletonMono<GPoolManager>.Inst.Delete(goPet);
			goPet = null;
		}
		if (null != goZombie) {
			GSingletonMono<GPoolManager>.Inst.Delete(goZombie);
			goZombie = null;
		}
	}

	void MakeNode()
	{
		// Clearing first lets each node pass MakeNode back as its callback and rebuild the list
		// without duplicate entries.
		CleanNode();

		cacheStatusCount = GSingletonMono<PBattleZoneManager>.Inst.GetStatusCount();
		// Walks from the last status down to index 0, so the highest index is added to the grid
		// first while each node keeps its own index. For example, 3 statuses add nodes for 2, 1
		// and 0, in that order.
		for(int i=cacheStatusCount-1;i>=0;i--)
		{
			var status = GSingletonMono<PBattleZoneManager>.Inst.GetStatus(i);

			string prefabName = "Prefabs/Popup/WorldMap/BattleZone Timeline ";
			if (status.isWin) {
				prefabName += "(Win)";
			} else {
				prefabName += "(Defeat)";
			}
			var goNode = CreateNode(prefabName);
			if (status.isWin) {
				var win = goNode.GetComponent<PUIBattleZoneWin>();
				win.Init(i, status, MakeNode);
			} else {
				var defeat = goNode.GetComponent<PUIBattleZoneDefeat>();
				defeat.Init(i, status, MakeNode);
			}
			listNode.Add(goNode);
		}

		// Lays out the grid once, after every node has been added.
		grid.Reposition();
	}

	GameObject CreateNode(string prefabName)
	{
		var go = GSingletonMono<GPoolManager>.Inst.Add(prefabName, grid.transform);
		if(null == go)
		{
			Debug.LogError("PUIPopupBattleZone:CreateNode name=" + prefabName);
			return null;
		}

		var tm = go.transform;
		tm.parent = grid.transform;
		// Places the node at the grid origin with unit scale before Reposition arranges it.
		tm.localPosition = Vector3.zero;
		tm.localScale = Vector3.one;
		go.SetActive(true);

		return go;
	}

	public void OnClose()
	{
		Debug.Log("PUIPopupBattleZone:OnClose()");

		this.gameObject.SetActive(false);
	}

	public void OnFight()
	{
		// The button is hidden at once. FixedUpdate shows it again once IsPlay turns false.
		tmBtnFight.gameObject.SetActive(false);
		Debug.Log("PUIPopupBattleZone:OnFight()");
		GSingletonMono<PBattleZoneManager>.Inst.StartBattle();
	}

	public void OnActivity()
	{
		Debug.Log("PUIPopupBattleZone:OnActivity()");
		// An activity point costs 2 clovers and is sold only during a battle while activity is
		// below 5. For example, activity 3 with 5 clovers becomes activity 4 with 3 clovers; with
		// 1 clover the not-enough-clover popup opens instead.
		if (!GSingletonMono<PBattleZoneManager>.Inst.IsPlay) {
			return;
		}
		if (GSingletonMono<PBattleZoneManager>.Inst.activity >= 5) {
			return;
		}
		if (GSingletonMono<PUserManager>.Inst.Clover < 2) {
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughClover.gameObject.SetActive(true);
			return;
		}
		GSingletonMono<PUserManager>.Inst.Clover -= 2;
		GSingletonMono<PBattleZoneManager>.Inst.activity++;
	}

	void FixedUpdate()
	{
		// battle time
		var remainTime = GSingletonMono<PBattleZoneManager>.Inst.GetRemainBattleTime();
		// Assigns the label only when the text changes, instead of on every physics step.
		if (lbBattleTime.text != remainTime) {
			lbBattleTime.text = remainTime;
		}
		if (!GSingletonMono<PBattleZoneManager>.Inst.IsPlay) {
			if (!tmBtnFight.gameObject.activeSelf) {
				tmBtnFight.gameObject.SetActive(true);
			}
			return;
		}

		// attack history
		if (cacheStatusCount == GSingletonMono<PBattleZoneManager>.Inst.GetStatusCount()) {
			return;
		}
		// Reached only during a battle when the status count has changed, up or down, since the
		// last build; the whole timeline is rebuilt.
		MakeNode();
	}

	void MakePet()
	{
		// Integer Random.Range excludes its upper bound, so pets 1 to 6 can be picked.
		int nPet = Random.Range(1, 7);
		string prefabName = string.Format("Prefabs/RandomSkill/For BattleZone/Pet-{0}", nPet);
		Transform holder = this.transform.Find("Animation/ShowCase/Location (Pet)");
		goPet = MakeChar(prefabName, holder);
	}

	void MakeZombie()
	{
		string prefabName = "Prefabs/RandomSkill/For BattleZone/Zombie";
		Transform holder = this.transform.Find("Animation/ShowCase/Location (Zombie)");
		goZombie = MakeChar(prefabName, holder);
	}

	GameObject MakeChar(string prefabName, Transform holder)
	{
		// A null name or a failed pool lookup yields null, which leaves goPet or goZombie null;
		// CleanPets checks for that.
		if (null == prefabName) {
			return null;
		}
		var go = GSingletonMono<GPoolManager>.Inst.Add(prefabName, holder);
		if(null == go)
		{
			Debug.LogError(string.Format("PUIPopupBattleZone:MakeChar {0} not found prefab", prefabName));
			return null;
		}
		var tm = go.transform;
		tm.parent = holder;
		tm.localPosition = Vector3.zero;
		tm.localScale = Vector3.one;
		go.SetActive(true);
		return go;
	}
}
