/*
 * Shows the player's TapJoy currency balance whenever the popup opens; the back key closes it.
 */
using UnityEngine;

public class PUIPopupNotEnoughTCoin : PUIBase
{
	public	UILabel		lbTCoin;

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push( gameObject, "OnClose" );
		// The balance is read on every enable, so reopening the popup shows the current value.
		lbTCoin.text = string.Format( Localization.Get("TCoin_mytcoin"), GSingletonMono<GTapJoyManager>.Inst.currencyBalance );
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}

	public void OnClose()
	{
		gameObject.SetActive( false );
	}
}
