/*
 * Quest list popup that shows either in-progress quests or already rewarded ones, toggled by
 * OnCompleteList. ShowComponent is the single rebuild path: it stores the mode, releases current
 * rows, swaps the visible scroll areas and grids, sets the status label and builds rows for that
 * mode. Rows are pooled, created from the quest table, and filtered by the player's level and each
 * quest's rewarded flag. Each row gets OnClose and ShowComponent as callbacks, so claiming a
 * reward rebuilds the list and a pending button closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * PUIPopupQuest.prefab
 */
public class PUIPopupQuest : PUIBase
{
	public UIGrid gridDoing;
	public UIGrid gridComplete;
	public UILabel lbStatus;
	public Transform tmDragList, tmPanelList, tmScrollList;		// 진행중
	public Transform tmDragRDone, tmPanelDone, tmScrollDone;	// 완료됨

	bool isComplete;

	List<PUIPopupQuestNode> listNode = new List<PUIPopupQuestNode>();

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void Init()
	{
		Debug.Log("PUIPopupQuest:Init() lv=" + GSingletonMono<PWorldMapManager>.Inst.Lv);

		// 노티피 메세지 끄기
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupQuestNotify.gameObject.SetActive(false);

		// 퀘스트 시작
		ShowComponent(false);

		// 투토리얼 부분
		GSingletonMono<PTutorialManager>.Inst.Show(2, "Quest");
	}

	void ShowComponent(bool isComplete)
	{
		this.isComplete = isComplete;
		this.CleanNode();

		//	Scroll Bar
		tmDragList.gameObject.SetActive(false == isComplete);
		tmPanelList.gameObject.SetActive(false == isComplete);
		tmScrollList.gameObject.SetActive(false == isComplete);
		tmDragRDone.gameObject.SetActive(true == isComplete);
		tmPanelDone.gameObject.SetActive(true == isComplete);
		tmScrollDone.gameObject.SetActive(true == isComplete);
		this.gridDoing.gameObject.SetActive(false == isComplete);
		this.gridComplete.gameObject.SetActive(true == isComplete);

		this.lbStatus.text = true == isComplete ? Localization.Get("PopQuest_pending") : Localization.Get("PopQuest_done");

		this.MakeNodeList(isComplete);
	}

	public void OnClose()
	{
		Debug.Log("PUIPopupQuest:OnClose()");

		// Rows are released here because OnDisable only pops the escape entry.
		this.CleanNode();

		this.gameObject.SetActive(false);

		// (2015.7.23) 애널리틱스 추가
		string strCategory = "Quest";
		string strAction = "Close quest";
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", strCategory, strAction, 0);
	}

	public void OnCompleteList()
	{
		Debug.Log("PUIPopupQuest:OnCompletList()");
		// Flips the mode and rebuilds; for example, false becomes true and the rewarded quests are
		// shown.
		this.isComplete = !this.isComplete;
		this.ShowComponent(this.isComplete);
	}

	void CleanNode()
	{
		for (int i = 0; i < listNode.Count; ++i)
		{
			listNode[i].Term();
			GSingletonMono<GPoolManager>.Inst.Delete(listNode[i].gameObject);
		}
		listNode.Clear();
	}

	void MakeNode(PQuest csv, PQuestStatus status, Transform tmParent)
	{
		GameObject go = GSingletonMono<GPoolManager>.Inst.Add("Prefabs/Popup/Worldmap/Quest List", tmParent);
		if (null == go)
		{
			Debug.LogError("PUIPopupQuest:MakeNode() not found prefab");
			return;
		}
		Transform tm = go.transform;
		tm.parent = tmParent;
		tm.localPosition = Vector3.zero;
		tm.localScale = Vector3.one;
		go.SetActive(true);

		PUIPopupQuestNode n = go.GetComponent<PUIPopupQuestNode>();
		// ShowComponent is handed over as the row's refresh callback, so a row can pick the mode
		// to rebuild in.
		n.Init(csv, status, OnClose, ShowComponent);
		listNode.Add(n);
	}

	void MakeNodeList(bool isComplete)
	{
		Debug.Log("PUIPoupQuest:MakeNodeList() isComplete=" + isComplete);

		List<PQuest> list = GSingletonMono<PCsvManager>.Inst.csvQuest.list;
		for (int i = 0; i < list.Count; ++i)
		{
			PQuest csv = list[i];
			// Quests above the current level are skipped; at Lv 5, a quest with lv 6 is left out.
			if (GSingletonMono<PWorldMapManager>.Inst.Lv < csv.lv)
			{
				continue;	// 아직 레벨이 충분치 않음
			}

			PQuestStatus status = GSingletonMono<PQuestManager>.Inst.Get(csv.seq);
			// Keeps only quests whose rewarded flag matches the mode, so each quest appears in
			// exactly one list.
			if (isComplete != status.isRewarded)
			{
				continue;	// 취할 상황이 아님
			}
			MakeNode(csv, status, isComplete ? gridComplete.transform : gridDoing.transform);
		}

		// Only the grid for the current mode is repositioned, since only that grid received rows.
		if (isComplete)
		{
			gridComplete.Reposition();
		}
		else
		{
			gridDoing.Reposition();
		}
	}
}
