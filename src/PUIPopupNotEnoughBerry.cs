/*
 * Not-enough-berry popup; while enabled, back is routed through the escape manager to OnClick,
 * which hides it.
 */
using UnityEngine;

public class PUIPopupNotEnoughBerry : PUIBase
{
	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClick");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void OnClick()
	{
		Debug.Log("PUIPopupNotEnoughBerry:OnClick()");
		this.gameObject.SetActive(false);
	}
}
