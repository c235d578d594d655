/*
 * Keeps the heart count and recharge-time labels in sync with PUserManager. It also opens the
 * heart shop when a stage has failed and no hearts are left. Each fixed step updates the count,
 * then the time, then runs the shop check.
 */
using UnityEngine;

public class PHudHeart : PUIBase
{
	public UILabel lbCount;
	public UILabel lbChargeTime;
	public GameObject moreBtn;

	private string cacheTime;
	private int cacheCount = -1;

	/// <summary>
	/// Runs every fixed step while StageFailed is set and Heart is zero or below, so the shop is
	/// re-shown and re-initialized each step until one of those changes.
	/// </summary>
	private void CheckStageFailedAndNotEnoughHeart()
	{
		if (false == GSingletonMono<PUserManager>.Inst.StageFailed) {
			return;
		}

		if (0 < GSingletonMono<PUserManager>.Inst.Heart) {
			return;
		}

		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.inGameContinue = false;
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.gameObject.SetActive (true);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.Init (null);
	}

	void FixedUpdate()
	{
		UpdateCount ();
		UpdateTime ();

		CheckStageFailedAndNotEnoughHeart ();
	}

	private void UpdateCount()
	{
		int newCount = GSingletonMono<PUserManager>.Inst.Heart;
		if (cacheCount == newCount) {
			return;
		}
		this.cacheCount = newCount;
		lbCount.text = string.Format ("[b]{0}[/b]", newCount);
	}

	private void UpdateTime()
	{
		string newTime= GSingletonMono<PUserManager>.Inst.HeartExpiredTime;
		// Compares the formatted time string, so the label is only rewritten when its text
		// actually changes.
		if (cacheTime == newTime) {
			return;
		}
		cacheTime = newTime;
		lbChargeTime.text = newTime;
	}

	public void OnShop()
	{
		Debug.Log ("PHudHeart:OnShop()");

		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.gameObject.SetActive (true);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.Init (null);
	}
}
