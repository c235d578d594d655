/*
 * One row of the mailbox list. Init stores the mail, fills the description and count labels, and
 * creates a pooled icon; Term returns that icon to the pool. ApplyReward credits Heart, Clover or
 * Berry directly to the user manager and any other type to the item manager, then deletes the mail
 * by its seq. OnGet claims this row alone and opens the shared confirm popup, with this row's
 * onComplete as its close callback.
 */
using System;
using UnityEngine;

/*
 * PUIPopupMailBoxNode.prefab
 */

public class PUIPopupMailBoxNode : PUIBase
{
	public Transform tmIcon;
	public UILabel lbDesc, lbCount;
	public Action onComplete;

	private PMail mail;
	private GameObject goIcon;

	public void Init(PMail mail)
	{
		this.mail = mail;
		// this.mail must be assigned first, because GetMessage switches on the field, not on its
		// parameter.
		this.lbDesc.text = GetMessage(mail.rewardType);
		this.lbCount.text = mail.count.ToString();

		goIcon = PItemManager.MakeBoosterIcon(mail.itemType, tmIcon);
	}

	public void Term()
	{
		if (null == goIcon) { return; }
		GSingletonMono<GPoolManager>.Inst.Delete(goIcon);
		goIcon = null;
	}

	string GetMessage(PMailBoxManager.E_TYPE rewardType)
	{
		string s = string.Empty;
		switch (mail.rewardType)
		{
			case PMailBoxManager.E_TYPE.E_REWARD_LV:
				// Only level rewards format a value, the mail's level, into the localized text.
				s = string.Format(Localization.Get("PopMail_rewards"), mail.lv);
				break;
			case PMailBoxManager.E_TYPE.E_DAILY_GIFT:
				s = Localization.Get("PopMail_dailycheck");
				break;
			case PMailBoxManager.E_TYPE.E_QUEST:
				s = Localization.Get("PopMail_quest");
				break;
			case PMailBoxManager.E_TYPE.E_ROULETTE:
				s = Localization.Get("PopMail_roullete");
				break;
			case PMailBoxManager.E_TYPE.E_LAB:
				s = Localization.Get("PopMail_lab");
				break;
			case PMailBoxManager.E_TYPE.E_BATTLEZONE:
				s = Localization.Get("PopMail_win");
				break;
			case PMailBoxManager.E_TYPE.E_COUPON:
				s = Localization.Get("PopMail_booking");
				break;
			case PMailBoxManager.E_TYPE.E_HUNGRY_COUPON:
				s = Localization.Get("PopMail_coupon");
				break;
			// Any reward type not listed above gets the generic title.
			default:
				s = Localization.Get("PopMail_nonetitle");
				break;
		}
		return s;
	}

	public void OnGet()
	{
		Debug.Log("PUIPopupMailBoxNode:OnGet()");
		ApplyReward();
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupMailBoxConfirm.gameObject.SetActive(true);

		// The callback is set before the popup closes, so closing it runs onComplete, which the
		// mailbox sets to its GridRefresh.
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupMailBoxConfirm.onConfirm = onComplete;
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupMailBoxConfirm.Init();
	}

	public void ApplyReward()
	{
		switch (mail.itemType)
		{ // item 추가
			case PItemManager.E_TYPE.Heart: GSingletonMono<PUserManager>.Inst.Heart += mail.count; break;
			case PItemManager.E_TYPE.Clover: GSingletonMono<PUserManager>.Inst.Clover += mail.count; break;
			case PItemManager.E_TYPE.Berry: GSingletonMono<PUserManager>.Inst.Berry += mail.count; break;
			default: GSingletonMono<PItemManager>.Inst.Add(mail.itemType, mail.count); break;
		}
		// The mail is removed only after the reward has been credited.
		GSingletonMono<PMailBoxManager>.Inst.Del(mail.seq);
	}
}
