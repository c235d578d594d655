/*
 * One day slot of the daily gift popup. Awake links its parts by child path and hooks up the free
 * and clover buttons. Init then shows the slot as locked, received or released, based on
 * listDailyGiftStatus at its position. A released gift counts down to status.expireTime, which is
 * stored in the status so the timer resumes across openings. At zero, or after paying clovers, the
 * free button replaces the clover button, and OnFree mails the item and marks the entry rewarded.
 */
using UnityEngine;

public class PUIPopupDailyGiftNode : PUIBase {
	// prefab에서 링크해야 하는 객체들
	public UILabel lbDay; //FOR NODE
	public GameObject tmLock; // FOR NODE
	public GameObject tmRelease; // FOR NODE day. include gift detail.
	public UILabel lbNameAndCount; // FOR RELEASE
	public Transform tmIcon; // FOR RELEASE
	public UIProgressBar progress; // FOR RELEASE
	public UILabel lbRemainTime; // FOR RELEASE
	public GameObject btnFree; // FOR RELEASE
	public GameObject btnClover; // FOR RELEASE
	public UILabel lbCloverCount; // FOR RELEASE
	public GameObject tmRecved; // FOR NODE

	GameObject goIcon;

	public bool debug;
	PDailyGift csv;
	PDailyGiftStatus status;
	PRemainTime remainTime = new PRemainTime();
	bool init;
	int pos;
	bool timeout;

	void OnDisable() {
		if (null != goIcon) {
			GSingletonMono<GPoolManager>.Inst.Delete(goIcon);
			goIcon = null;
		}
	}

	void LinkPrefab()
	{
		// Replaces any inspector links with children found by path, so these child names must stay
		// exactly as written.
		lbDay = transform.Find("Sprite (Calendar)/Label (Day)").GetComponent<UILabel>();
		tmLock = transform.Find("Gift Lock").gameObject;
		tmRelease = transform.Find("Gift Release").gameObject;
		lbNameAndCount = transform.Find("Gift Release/Label (Gift)").GetComponent<UILabel>();
		tmIcon = transform.Find("Gift Release/Location (Item)");
		progress = transform.Find("Gift Release/Progress").GetComponent<UIProgressBar>();
		lbRemainTime = transform.Find("Gift Release/Label (RemainTime)").GetComponent<UILabel>();
		btnFree = transform.Find("Gift Release/Button (GetItem) Free").gameObject;
		btnClover = transform.Find("Gift Release/Button (GetItem) ByClover").gameObject;
		lbCloverCount = transform.Find("Gift Release/Button (GetItem) ByClover/Label (Clover Count)").GetComponent<UILabel>();
		tmRecved = transform.Find("Gift Recieved").gameObject;
	}

	void LinkEvent()
	{
		UIEventTrigger triggerFree = btnFree.GetComponent<UIEventTrigger> ();
		// PWorldMapUIManager routes the clicks to OnFree and OnClover by method name.
		GSingletonMono<PWorldMapUIManager>.Inst.SetClickEvent (triggerFree, new EventDelegate (this, "OnFree"));
		UIEventTrigger triggerClover = btnClover.GetComponent<UIEventTrigger> ();
		GSingletonMono<PWorldMapUIManager>.Inst.SetClickEvent (triggerClover, new EventDelegate (this, "OnClover"));


	}
	
	public override void Awake()
	{
		base.Awake();
		LinkPrefab ();
		LinkEvent ();
	}

	// 외부에서 호출해줘야 하는 함수.
	public void Init(int pos)
	{
		this.pos = pos;
		tmLock.SetActive (false);
		tmRelease.SetActive (true);
		tmRecved.SetActive (false);
		// Both buttons and the timeout are reset here, so an earlier Init leaves nothing behind.
		btnFree.SetActive (false);
		btnClover.SetActive (false);
		timeout = false;

		// Positions beyond the list stay locked; for example, with 3 entries, positions 3 to 6
		// show the lock.
		if (pos >= GSingletonMono<PUserManager>.Inst.listDailyGiftStatus.Count) {
			tmLock.SetActive (true);
			tmRelease.SetActive (false);
			tmRecved.SetActive (false);
			return;
		}
		status = GSingletonMono<PUserManager>.Inst.listDailyGiftStatus [pos];
		csv = GSingletonMono<PCsvManager>.Inst.csvDailyGift.Get (status.csvSeq);

		// A gift already received shows only the received mark, with no timer or buttons.
		if (status.rewarded) {
			tmRelease.SetActive (false);
			tmRecved.SetActive (true);
			return;
		}

		// Picks the description column by Localization.language, using the English text for any
		// other language.
		switch (Localization.language) {
			case "Korean": SetNameAndCount (csv.desc, csv.count); break;
			case "Japanese": SetNameAndCount (csv.descJp, csv.count); break;
			default: SetNameAndCount (csv.descEn, csv.count); break;
		}
		SetIcon (csv.itemType);

		// If the stored expiry can't be attached, Reset starts a new countdown, and its string is
		// saved into status.expireTime so later openings resume it; debug uses Reset(0,0,5)
		// instead.
		if (!remainTime.Attach (status.expireTime)) {
			if (debug) {
				remainTime.Reset (0, 0, 5);
			} else {
				remainTime.Reset (0, csv.remainTime, 0);
			}
			status.expireTime = remainTime.ToString ();
		}

		// The progress bar's total is csv.remainTime times 60 seconds.
		SetRemainTime (remainTime.GetRemainSeconds (), csv.remainTime*60);

		// An expired timer shows the free button; a running one shows the clover button.
		if (0 >= remainTime.GetRemainSeconds ()) {
			btnFree.SetActive (true);
		} else {
			btnClover.SetActive (true);
		}
		SetCloverCount (csv.clover);

		// FixedUpdate does nothing until this point, so locked and received slots never tick.
		init = true;
	}

	void SetNameAndCount(string itemName, int count)
	{
		lbNameAndCount.text = string.Format ("{0} x{1}", itemName, count);
	}

	void SetIcon(PItemManager.E_TYPE itemType) {
		goIcon = PItemManager.MakeBoosterIcon (itemType, tmIcon);
	}

	void FixedUpdate()
	{
		if(!init)
		{
			return;
		}
		if(timeout)
		{
			return;
		}
		if (null == status) {
			return;
		}
		if (status.rewarded) {
			return;
		}

		// Re-reads the stored expiry on each step and refreshes the label and bar until timeout is
		// set.
		remainTime.Attach(status.expireTime);
		UpdateTime (remainTime.GetRemainSeconds());
	}

	public void UpdateTime(int remainSec)
	{
		// The buttons swap only once; later calls just refresh the display.
		if (remainSec <= 0 && !timeout){
			timeout = true;
			btnClover.SetActive(false);
			btnFree.SetActive(true);
		}
		SetRemainTime(remainSec, csv.remainTime*60);
	}

	void SetRemainTime(int sec, int total)
	{
		// Shows minutes:seconds and the elapsed fraction. For example, total 600 and sec 150 give
		// 02:30 and 0.75.
		lbRemainTime.text = string.Format("{0:00}:{1:00}", sec / 60, sec % 60);
		progress.value = (float)(total - sec)/total;
	}

	void SetCloverCount(int count)
	{
		lbCloverCount.text = string.Format ("x{0}", count);
	}

	//--------------------------------------------------------------------------
	public void OnClover() {
		Debug.Log("PNodeDailyGift:OnClover()");
		// Paying csv.clover clovers skips the wait: the timer is reset to zero and stored, and the
		// free button appears.
		if (GSingletonMono<PUserManager>.Inst.Clover < csv.clover) {
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughClover.gameObject.SetActive(true);
			return;
		}
		
		GSingletonMono<PUserManager>.Inst.Clover -= csv.clover;
		SetRemainTime(0, csv.remainTime*60);
		remainTime.Reset(0, 0, 0);
		timeout = true;
		btnClover.SetActive(false);
		btnFree.SetActive(true);
		status.expireTime = remainTime.ToString();
		// Writes the status back into the user list and flags user data as changed.
		GSingletonMono<PUserManager>.Inst.listDailyGiftStatus[pos] = status;
		GSingletonMono<PUserManager>.Inst.changed = true;
		
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "DailyGift", "Get DailyItem by clover", 1);
	}

	public void OnFree() {
		Debug.Log("PNodeDailyGift:OnFree()");
		tmRelease.SetActive(false);
		tmRecved.SetActive(true);
		// Marking the entry rewarded makes later Init calls show it as received and stops
		// FixedUpdate. The item is sent through PMailBoxManager as a daily-gift entry.
		status.rewarded = true;
		GSingletonMono<PMailBoxManager>.Inst.Add (PMailBoxManager.E_TYPE.E_DAILY_GIFT, csv.itemType, csv.count);
		GSingletonMono<PUserManager>.Inst.listDailyGiftStatus[pos] = status;
		GSingletonMono<PUserManager>.Inst.changed = true;
		
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "DailyGift", "Get DailyItem", 1);
	}
}
