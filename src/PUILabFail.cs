/*
 * Lab failure panel: Awake finds its message label and retry button by child path, Init formats
 * the localized failure text with a description, and retry clicks are forwarded to cbRetry.
 */
using UnityEngine;
using System;

public class PUILabFail : PUIBase
{
	public System.Action cbRetry;

	private UILabel lbMsg;

	public override void Awake()
	{
		base.Awake ();

		// Child names must match the prefab; a renamed child makes Find return null and Awake
		// throw.
		this.lbMsg = transform.Find ("Label (Fail Msg)").GetComponent<UILabel> ();

		UIEventTrigger triggerRetry = transform.Find ("Button (Retry)").GetComponent<UIEventTrigger> ();
		// Binds by method name, so renaming OnRetry breaks the click.
		GSingletonMono<PWorldMapUIManager>.Inst.SetClickEvent (triggerRetry, new EventDelegate (this, "OnRetry")); 
	}

	public void Init(string desc)
	{
		lbMsg.text = string.Format (Localization.Get("LabFail"), desc);
	}

	public void OnRetry()
	{
		Debug.Log ("PUILabFail:OnRetry()");
		if (null != this.cbRetry) {
			this.cbRetry ();
		}
	}
}
