/*
 * Locked lab slot panel that shows a berry unlock cost. Pressing the unlock button opens a shared
 * confirm popup, and only a yes there invokes cbUnlock.
 */
using UnityEngine;
using System;

public class PUILabLock : PUIBase
{
	public System.Action cbUnlock;

	private UILabel lbCostBerry;

	public override void Awake()
	{
		base.Awake ();

		// Both lookups rely on the prefab's child paths; the cost label sits under the unlock
		// button.
		this.lbCostBerry = transform.Find ("Button (LabRelease)/Label (BerryQty)").GetComponent<UILabel> ();

		UIEventTrigger triggerUnlockByBerry = transform.Find ("Button (LabRelease)").GetComponent<UIEventTrigger> ();
		GSingletonMono<PWorldMapUIManager>.Inst.SetClickEvent (triggerUnlockByBerry, new EventDelegate (this, "OnUnlockByBerry")); 
	}

	public void Init(int costBerry )
	{
		// Shows the cost as x followed by the number; for example, 30 becomes x30.
		this.lbCostBerry.text = string.Format ("x{0}", costBerry);
	}

	public void OnUnlockByBerry()
	{
		Debug.Log ("PUILabLock:OnUnlockByBerry()");
		// The confirm popup is shared, so cbYes is reassigned on each press and points at
		// whichever panel opened it last.
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLabUnlockConfirm.cbYes = new System.Action( OnConfirm ); 
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLabUnlockConfirm.gameObject.SetActive (true);
	}

	private void OnConfirm()
	{
		Debug.Log ("PUILabLock:OnConfirm()");
		if (null != this.cbUnlock) {
			this.cbUnlock ();
		}
	}
}
