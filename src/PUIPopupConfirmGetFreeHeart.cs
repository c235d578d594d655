/*
 * Confirmation popup in which Init stores a callback and OnClose invokes it, if set, before
 * hiding. The callback stays stored for later closes until Init replaces it.
 */
using System;

public class PUIPopupConfirmGetFreeHeart : PUIBase
{
	System.Action cbCallback;
	
	public void Init(System.Action cbCallback)
	{
		this.cbCallback = cbCallback;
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
		if (null != cbCallback) {
			cbCallback();
		}
		this.gameObject.SetActive(false);
	}
}
