/*
 * Offers one berry for watching a rewarded ad; the No button and the back key close the popup
 * without a reward.
 */
using UnityEngine;

public class PUIPopupZombieDie : PUIBase
{
	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push( gameObject, "OnNo" );
	}
	
	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}
	
	public void OnYes()
	{
		// 광고가 준비되었는지 확인
		if( Application.internetReachability == NetworkReachability.NotReachable
		    || !GSingletonMono<GAdmobManager>.Inst.IsReadyReward() )
		{
			// With no network or no ready ad, the no-response popup opens and no ad is requested.
			GSingletonMono<PUIManager>.Inst.uiPopupNoResponse.gameObject.SetActive( true );
			return;
		}
		GSingletonMono<GAdmobManager>.Inst.ShowRewardAd(this.OnAdsCompleteCB);
	}

	void OnAdsCompleteCB( bool error, int nRewardQty )
	{
		// A completed ad adds 1 berry and closes the popup; on error the popup stays open.
		if( !error )
		{
			GSingletonMono<PUserManager>.Inst.Berry += 1;
			gameObject.SetActive( false );
		}
	}

	public void OnNo()
	{
		gameObject.SetActive( false );
	}
}
