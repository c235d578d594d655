/*
 * Offers more moves when the player runs out: 3 berries buy 5 moves, or a watched rewarded ad
 * gives 2 moves. Both paths set the move limit, put PPlayManager back into the Idle state so play
 * resumes, and then close the popup.
 */
using UnityEngine;

public class PUIPopupOutOfMoves : PUIBase
{
	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push( gameObject, "OnClose" );
	}
	
	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}

	public void OnClose()
	{
		gameObject.SetActive( false );
	}

	public void OnAddMoves()
	{
		Debug.LogWarning("PUIPopupOutOfMoves:OnAddMoves()");

		// With fewer than 3 berries, the not-enough-berry popup opens and this popup stays open.
		if (GSingletonMono<PUserManager>.Inst.Berry < 3) {
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughBerry.gameObject.SetActive (true);
			return;
		}
		GSingletonMono<PUserManager>.Inst.Berry -= 3;

		// moveLimit is set to 5 rather than increased by 5, so the player resumes with exactly 5
		// moves.
		GSingletonMono<PPlayManager>.Inst.moveLimit = 5;			// 이동 5회로 서비스
		GSingletonMono<PPlayManager>.Inst.state = PPlayManager.E_STATE.Idle;

		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "", "Add Moves", "Contents02", "Contents", 3.0, 1	 );
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Level", "Add Moves", "Get moves", 2 );

		gameObject.SetActive( false );
	}

	public void OnFreeMoves()
	{
		Debug.LogWarning("PUIPopupOutOfMoves:OnFreeMoves()");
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
		// A failed ad grants nothing and leaves the popup open.
		if( !error )
		{
			this.OnCompleteAd();
		}
	}

	public void OnCompleteAd()
	{
		// The ad reward sets the limit to exactly 2 moves, the same way the berry purchase sets it
		// to 5.
		GSingletonMono<PPlayManager>.Inst.moveLimit = 2;			// 이동 2회
		GSingletonMono<PPlayManager>.Inst.state = PPlayManager.E_STATE.Idle;
		gameObject.SetActive( false );

		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Level", "Free Moves", "Get free moves", 2 );
	}
}
