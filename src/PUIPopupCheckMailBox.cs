/*
 * Mailbox notice popup that registers itself with PEscapeManager while enabled and hides itself in
 * OnClose.
 */
using UnityEngine;

public class PUIPopupCheckMailBox : PUIBase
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
		Debug.Log("PUIPopupCheckMailBox:OnClose()");

		this.gameObject.SetActive(false);
	}
}
