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
	/// The Done button and the back key both close the popup.
	/// </summary>
	public void OnDone()
	{
		gameObject.SetActive( false );
	}
}
