using UnityEngine;

public class PUIPopupZombieDieGift : PUIBase
{
	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push( gameObject, "OnDone" );
	}
	
	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}
	
	/// <summary>
	/// Escape is bound to this method, so back presses do nothing while this popup is shown.
	/// </summary>
	public void OnDone()
	{
	}
}
