/*
 * No-response popup; while enabled, back goes through the escape manager to OnClose, which hides
 * it.
 */
using UnityEngine;

public class PUIPopupNoResponse : PUIBase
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
