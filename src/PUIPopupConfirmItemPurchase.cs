/*
 * Purchase confirmation popup that registers with PEscapeManager while enabled and hides itself in
 * OnClose.
 */
using UnityEngine;

public class PUIPopupConfirmItemPurchase : PUIBase
{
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
	}
}
