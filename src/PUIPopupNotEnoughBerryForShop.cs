/*
 * Shows the player's berry balance and how many more berries a shop purchase needs; the back key
 * closes it.
 */
using UnityEngine;

public class PUIPopupNotEnoughBerryForShop : PUIBase
{
	public	UILabel		lbNeedBerry;
	public	UILabel		lbBerry;
	
	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push( gameObject, "OnClose" );
	}
	
	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}
	
	public void Init( int berry, int needBerry )
	{
		lbBerry.text     = string.Format( Localization.Get("BerryShop_mine"), berry );
		// Callers pass the balance minus the price, a negative shortfall, so Abs turns 12 − 30 =
		// −18 into 18.
		lbNeedBerry.text = string.Format( Localization.Get("BerryShop_notenough"), Mathf.Abs(needBerry) );
	}
	
	public void OnClose()
	{
		gameObject.SetActive( false );
	}
}
