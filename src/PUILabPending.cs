/*
 * Lab in-progress panel. Init sets the item text, total time, remaining-time label, progress bar
 * and clover cost, and callers then pass remaining seconds through UpdateTime. Reaching zero fires
 * cbPendingTimeout once, until Reset is called. The get-now button asks for confirmation on a
 * shared popup before cbGetNow runs.
 */
using UnityEngine;
using System;

public class PUILabPending : PUIBase
{
	// 즉시 받기 버튼을 눌렀을때의 이벤트
	public System.Action cbGetNow;
	// 실험 시간이 끝났을 때 발생하는 이벤트
	public System.Action cbPendingTimeout;

	private UILabel lbMsg;
	private UILabel lbRemainTime;
	private UIProgressBar progress;
	private UILabel lbClover;

	private string itemName;
	/// <summary>
	/// Latch that keeps cbPendingTimeout from firing again on later zero readings.
	/// </summary>
	private bool timeout;
	/// <summary>
	/// total and sec start at 60 and are replaced by Init.
	/// </summary>
	private int total = 60;
	private int sec = 60;

	public override void Awake()
	{
		base.Awake ();

		this.lbMsg = transform.Find ("Label (Making Msg)").GetComponent<UILabel> ();
		this.lbRemainTime = transform.Find ("Progress/Label (Time)").GetComponent<UILabel> ();
		this.progress = transform.Find ("Progress").GetComponent<UIProgressBar>();
		this.lbClover = transform.Find ("Button (GetNow)/Label (GetNow)").GetComponent<UILabel>();

		UIEventTrigger triggerGetNow = transform.Find ("Button (GetNow)").GetComponent<UIEventTrigger> ();
		GSingletonMono<PWorldMapUIManager>.Inst.SetClickEvent (triggerGetNow, new EventDelegate (this, "OnGetNow")); 
	}

	public void Init(string itemName, int totalTimeSec, int clover )
	{
		this.itemName = itemName;
		this.lbMsg.text = string.Format (Localization.Get("LabPending"), itemName);
		this.total = totalTimeSec;
		this.sec = totalTimeSec;
		// Minutes and seconds, two digits each; for example, 125 seconds shows 02:05.
		this.lbRemainTime.text = string.Format("{0:00}:{1:00}", this.sec / 60, this.sec % 60);
		// Progress is the elapsed fraction; right after Init, sec equals total, so the bar starts
		// at 0.
		this.progress.value = (float)(this.total - this.sec) / total;
	    this.lbClover.text = string.Format("x{0}", clover.ToString());
	}

	public void Reset()
	{
		// Clears the timeout latch so the next zero reading fires cbPendingTimeout again.
		this.timeout = false;
	}

	public void UpdateTime(int remainSec )
	{
		// The timeout step only fires the callback and returns, leaving the label and bar at their
		// last values; later non-positive calls skip this branch and write them.
		if (!timeout && remainSec <= 0) {
			this.timeout = true;
			if (null != this.cbPendingTimeout) {
				this.cbPendingTimeout ();
			}
			return;
		}

		sec = remainSec;
		this.lbRemainTime.text = string.Format("{0:00}:{1:00}", this.sec / 60, this.sec % 60);
		this.progress.value = (float)(this.total - this.sec) / total;
	}

	// 즉시 받기 버튼을 눌렀을 때 콜투커스터머에 동의하는지 한번 더 질문한다.
	public void OnGetNow()
	{
		Debug.Log ("PUILabPending:OnGetNot()");
		// cbYes is set before Init and showing, and is replaced on each press because the popup is
		// shared.
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLabCloverConfirm.cbYes = new System.Action( OnConfirm ); 
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLabCloverConfirm.Init ( this.itemName );
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLabCloverConfirm.gameObject.SetActive (true);
	}

	// 실제 콜투커스터머 동의
	private void OnConfirm()
	{
		Debug.Log ("PUILabPending:OnConfirm()");
		if (null != this.cbGetNow) {
			this.cbGetNow ();
		}
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log ("Contents", "Lab", "Get reward of lab now");
	}
}
