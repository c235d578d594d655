/*
 * Generic message popup: Init sets the text and an optional yes callback. OnYes runs the callback
 * before hiding, while OnClose and back only hide.
 */
using System;
using UnityEngine;

/*
 * PUIPopupNotification.prefab
 */
public class PUIPopupNotification : PUIBase
{
	public UILabel lbMsg;
	Action cbYes;

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void Init(string msg, Action cbYes)
	{
		this.lbMsg.text = msg;
		// The callback is kept until the next Init, so reopening without Init reuses it.
		this.cbYes = cbYes;
	}

	public void OnYes()
	{
		Debug.Log("PUIPopupNotification:OnYes()");
		if (null != this.cbYes) { this.cbYes(); }
		this.gameObject.SetActive(false);
	}

	public void OnClose()
	{
		Debug.Log("PUIPopupNotification:OnClose()");
		this.gameObject.SetActive(false);
	}
}
