/*
 * Error popup that registers OnClickClose with the escape manager while enabled and hides itself
 * when closed.
 */
using UnityEngine;

public class PUIPopupWrongCouponNumber : PUIBase
{
	public UILabel uiLableMsg;

    public override void OnEnable()
    {
        base.OnEnable();
        GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClickClose");
    }

    private void OnDisable()
    {
        GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
    }
	
	public void OnClickClose()
	{
		this.gameObject.SetActive(false);
	}
}
