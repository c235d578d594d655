/*
 * Level reward popup: confirming mails one random reward item tagged with lv, counts a
 * level-reward quest and hides the popup. Back also routes to OnConfirm.
 */
using UnityEngine;

public class PUIPopupLevelReward : PUIBase
{
	public int lv { get; set; }

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnConfirm");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void OnConfirm()
	{
		PRewardLevel csv = GSingletonMono<PCsvManager>.Inst.csvRewardLevel.GetRandom();
		// If the table returns no entry, no mail is sent, but the quest count still rises.
		if (csv != null)
		{	// 보상 지급
			GSingletonMono<PMailBoxManager>.Inst.Add(PMailBoxManager.E_TYPE.E_REWARD_LV, csv.itemType, 1, this.lv);
		}

		// 레벨 보상 퀘스트 카운트증가
		GSingletonMono<PQuestManager>.Inst.AddCount("Level", "Reward");

		Debug.Log("PUIPopupLevelReward:OnConfirm()");
		this.gameObject.SetActive(false);
	}
}
