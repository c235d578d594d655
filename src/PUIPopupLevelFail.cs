/*
 * Runs the level-fail popup. Show plays the fail sound, writes the score from PPlayManager and
 * activates the popup. The player can restart after a rewarded ad without spending a heart,
 * restart by spending one heart, or give up and return through the "Admob" scene with StageFailed
 * set. While open, the back key maps to OnClose.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PUIPopupLevelFail : PUIBase
{
	public UILabel uiLabelScore;

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push( gameObject, "OnClose" );
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}

	public void Show()
	{
		GSingletonMono<GSoundManager>.Inst.Add( "Sounds/Level Fail" );
		// The score is appended to the localized prefix and formatted with group separators
		// through "N0".
		uiLabelScore.text = Localization.Get("PopLevel_failscore") + GSingletonMono<PPlayManager>.Inst.score.ToString("N0");
		gameObject.SetActive( true );
	}

	// 다시하기
	public void OnRestartAfterAds()
	{
		Debug.Log( "PUIPopupLevelFail:OnRestartAfterAds()" );
		// 광고가 준비되었는지 확인
		if( UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable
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
		// Only a completed ad resets the play, and it leaves the heart count untouched, unlike
		// Restart.
		if( !error )
		{
			GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Level",
			                                                 "RestartFree", "Restart after Ads",
			                                                 GSingletonMono<PWorldMapManager>.Inst.GetStageID(GSingletonMono<PWorldMapManager>.Inst.playStageIndex) );
			GSingletonMono<PPlayManager>.Inst.Reset();
			gameObject.SetActive( false );
		}
	}

	// worldmap 으로 돌아가기
	public void OnClose()
	{
		Debug.Log( "PUIPopupLevelFail:OnClose()" );

		// StageFailed is set before the scene load. The analytics call after LoadScene still runs,
		// because Unity finishes a non-async scene load on the next frame.
		GSingletonMono<PUserManager>.Inst.StageFailed = true;
		SceneManager.LoadScene( "Admob" ); // 어드몹으로 넘어가야함 광고표시 시나리오 start
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Level",
		                                                 "Giveup", "Exit level",
		                                                 GSingletonMono<PWorldMapManager>.Inst.GetStageID(GSingletonMono<PWorldMapManager>.Inst.playStageIndex) );

	}

	public void OnRestart()
	{
		Debug.Log( "PUIPopupLevelFail:OnRestart()" );

		// With no hearts the heart shop opens in in-game mode: buying hearts restarts the level
		// there, and a free heart from its ad calls Restart when its confirm popup closes.
		if (0 >= GSingletonMono<PUserManager>.Inst.Heart) {
			// 팝업 상점을 부름
			gameObject.SetActive( false );
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.inGameContinue = true;
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.gameObject.SetActive( true );
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.Init( this.Restart );
			return;
		}

		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Level",
		                                                 "Restart", "Restart",
		                                                 GSingletonMono<PWorldMapManager>.Inst.GetStageID(GSingletonMono<PWorldMapManager>.Inst.playStageIndex) );
		Restart();
	}

	void Restart()
	{
		// Each restart spends exactly one heart before PPlayManager.Reset starts the level again.
		GSingletonMono<PUserManager>.Inst.Heart -= 1;
		// 게임시작하기
		GSingletonMono<PPlayManager>.Inst.Reset();
		gameObject.SetActive( false );
	}
}
