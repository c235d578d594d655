/*
 * Lab completion panel: Awake finds the message label and receive button by child path, and Init
 * fills the localized finish text with a description. OnReceive invokes cbReceive, then logs an
 * analytics event.
 */
using UnityEngine;
using System;

public class PUILabFinish : PUIBase
{
	public System.Action cbReceive;

	private UILabel lbMsg;

	public override void Awake()
	{
		base.Awake ();

		// These paths must match the prefab's child names exactly; a mismatch makes Find return
		// null and Awake throw.
		this.lbMsg = transform.Find ("Label (Recieve Msg)").GetComponent<UILabel> ();

		UIEventTrigger triggerReceive = transform.Find ("Button (Recieve)").GetComponent<UIEventTrigger> ();
		// EventDelegate binds OnReceive by name, so the method name must stay in step.
		GSingletonMono<PWorldMapUIManager>.Inst.SetClickEvent (triggerReceive, new EventDelegate (this, "OnReceive")); 
	}

	public void Init(string desc)
	{
		lbMsg.text = string.Format (Localization.Get("LabFinish"), desc);
	}

	public void OnReceive()
	{
		Debug.Log ("PUILabFinish:OnReceive()");
		if (null != this.cbReceive) {
			this.cbReceive ();
		}

		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log ("Contents", "Lab", "Get reward of lab");
	}
}
