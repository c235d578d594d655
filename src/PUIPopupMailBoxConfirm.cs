/*
 * Confirmation popup shown after mail is claimed. Init picks the message (the get-all text when
 * isGetAll is true), and closing hides the popup, then runs onConfirm if one is set.
 */
using System;
using UnityEngine;

/*
 * PUIPopupMailBoxConfirm.prefab
 */
public class PUIPopupMailBoxConfirm : PUIBase
{
	public UILabel lbMsg;
	public Action onConfirm;

	public void Init(bool isGetAll = false)
	{
		if (isGetAll)
		{
			lbMsg.text = Localization.Get("PopMail_confirm");
			return;
		}
		lbMsg.text = Localization.Get("PopMail_recieved");
	}

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void OnClose()
	{
		this.gameObject.SetActive(false);
		// onConfirm is not cleared here, so it stays set until a caller assigns it again.
		if (null != onConfirm)
		{
			onConfirm();
		}
	}
}
