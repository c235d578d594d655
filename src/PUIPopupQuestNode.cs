/*
 * One quest row. Init fills the description and, for unrewarded quests, shows progress, the count,
 * the clover reward, a quest icon and either a get or pending button. Rewarded quests show only
 * the received section and return early, so they get no icon. OnGet mails the clover reward, marks
 * the status rewarded and flags it changed, opens the check-mailbox popup and asks the parent list
 * to rebuild. Term returns the pooled icon.
 */
using System;
using UnityEngine;

/*
 * PUIPopupQuestNode.prefab
 */
public class PUIPopupQuestNode : PUIBase
{
	public UILabel lbDesc;
	public Transform tmIcon;
	public UISlider progress;
	public UILabel lbCount, lbCloverCount;
	public Transform tmPending;
	public Transform tmBtnGet, tmBtnPending;
	public Transform tmRecved;
	public UILabel lbRecvedDesc;

	PQuest csv;
	PQuestStatus status;
	Action cbClose;
	Action<bool> cbRefresh;
	GameObject goQuestIcon;

	public void Init(PQuest csv, PQuestStatus status, Action cbClose, Action<bool> cbRefresh)
	{
		this.csv = csv;
		this.status = status;
		this.cbClose = cbClose;
		this.cbRefresh = cbRefresh;

		lbRecvedDesc.text =	lbDesc.text = csv.ToString();

		tmRecved.gameObject.SetActive(status.isRewarded);
		tmPending.gameObject.SetActive(false == status.isRewarded);
		if (status.isRewarded)
		{
			return;
		}

		// The get button is enabled once progress reaches the target; for example, 5 of 5 enables
		// it and 4 of 5 shows pending.
		bool isEnable = csv.count <= status.count;
		tmBtnGet.gameObject.SetActive(isEnable);
		tmBtnPending.gameObject.SetActive(false == isEnable);

		this.goQuestIcon = this.MakeQuestIcon();

		lbCount.text = string.Format("{0}/{1}", status.count, csv.count);
		lbCloverCount.text = string.Format("x{0}", csv.clover);

		// The ratio is clamped to 1, so 7 of 5 shows a full bar.
		this.progress.value = Mathf.Min(1.0f, (float)status.count / csv.count);
	}

	public void Term()
	{
		if (null == goQuestIcon) { return; }
		GSingletonMono<GPoolManager>.Inst.Delete(goQuestIcon);
		goQuestIcon = null;
	}

	GameObject MakeQuestIcon()
	{
		string s = csv.GetPrefabName();
		GameObject go = GSingletonMono<GPoolManager>.Inst.Add(s, tmIcon);
		if (null == go)
		{
			Debug.LogError(string.Format("PUIPopupQuestNode:MakeIcon csv={0}", csv.GetPrefabName()));
			// With no icon, goQuestIcon stays null and Term does nothing.
			return null;
		}

		Transform tm = go.transform;
		tm.parent = tmIcon;
		tm.localPosition = Vector3.zero;
		tm.localScale = Vector3.one;
		go.SetActive(true);

		return go;
	}

	public void OnGet()
	{
		// 퀘스트 보상
		GSingletonMono<PMailBoxManager>.Inst.Add(PMailBoxManager.E_TYPE.E_QUEST, PItemManager.E_TYPE.Clover, csv.clover, 0);

		// 받기눌러서 저장용
		status.isRewarded = true;
		GSingletonMono<PQuestManager>.Inst.changed = true;
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCheckMailBox.gameObject.SetActive(true);
		// Passing false rebuilds the in-progress list, which also releases this row, and the
		// rewarded quest drops out of it.
		if (cbRefresh != null) { cbRefresh(false); }

		// 퀘스트받기(애널리틱스에 보낼때 | 구분자 제거)
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "Quest", "Get reward of quest", 1);
	}

	public void OnPending()
	{
		// A pending row's button closes the whole quest popup through the parent's OnClose.
		if (cbClose != null) { cbClose(); }
	}

	/// <summary>
	/// In a debug build only, the number keys add quest counts directly.
	/// </summary>
	void Update()
	{
		if (!Debug.isDebugBuild)
		{
			return;
		}
		if (Input.GetKeyUp(KeyCode.Alpha1))
		{
			GSingletonMono<PQuestManager>.Inst.AddCount("Level", "Flower", 1);
		}
		else if (Input.GetKeyUp(KeyCode.Alpha2))
		{
			GSingletonMono<PQuestManager>.Inst.AddCount("Pet", "1", 10);
		}
	}
}
