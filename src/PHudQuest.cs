/*
 * Keeps the quest HUD badge in sync with PQuestManager's badge count and opens the quest popup on
 * click. Each fixed step first checks for new quests, which happens only when the world map level
 * has changed. It then refreshes the badge if the count changed.
 */
using UnityEngine;

public class PHudQuest : PUIBase
{
	/// <summary>
	/// -1 differs from any non-negative level, so the first fixed step runs the new-quest check.
	/// </summary>
	private int cacheLv = -1;
	private int cacheCount = -1;

	public override void Awake()
	{
		base.Awake ();

		// Set Count Once
		int count = GSingletonMono<PQuestManager>.Inst.GetBadgeCount();
		ShowCount (count);
	}

	void FixedUpdate()
	{
		CheckNewQuest ();

		int count = GSingletonMono<PQuestManager>.Inst.GetBadgeCount ();
		if (cacheCount != count) {
			ShowCount (count);
		}
	}

	private void ShowCount(int count)
	{
		cacheCount = count;

		GSingletonMono<PWorldMapUIManager>.Inst.hudQuestCount.gameObject.SetActive (0 < count);
		GSingletonMono<PWorldMapUIManager>.Inst.hudQuestCount.SetCount (count);
	}

	// 항상 열려있음
	private bool isShow()
	{
		return true;
	}

	public void OnClick()
	{
		Debug.Log ("PHudQuest:OnClick()");
		cbOpen ();
	}

	// 항상 새로운 퀘스트 체크
	private bool CheckNewQuest()
	{
		if (cacheLv == GSingletonMono<PWorldMapManager>.Inst.Lv) {
			return false;
		}
		// The level is cached before the other checks. If a notification popup is open, this
		// level's quest notice is skipped, not retried, until the level changes again.
		this.cacheLv = GSingletonMono<PWorldMapManager>.Inst.Lv;

		if (0 >= GSingletonMono<PQuestManager>.Inst.CheckNewQuest ()) {
			return false;
		}

		if (GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotification.gameObject.activeSelf) {
			return false;
		}

		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevel.gameObject.SetActive (false);
		// Also clears the lab's new-node state before showing the quest notice.
		GSingletonMono<PLabManager>.Inst.ClearNewNode ();
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupQuestNotify.gameObject.SetActive (true);
		return true;
	}

	private void cbOpen()
	{
		// Hides the level popup, then shows the quest popup and calls its Init.
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevel.gameObject.SetActive (false);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupQuest.gameObject.SetActive (true);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupQuest.Init ();
	}
}
