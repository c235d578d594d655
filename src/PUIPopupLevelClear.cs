/*
 * Runs the level-clear popup. Init shows the score and level, grants a heart, records the grade
 * and clear count on the world map, awards clovers for the first few clears, logs analytics and
 * reports a leaderboard score. Afterwards the buttons either move on through the "Admob" scene,
 * open a package purchase popup priced at 30 or 54 berries, or share to Facebook. The back key
 * maps to OnClose while the popup is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PUIPopupLevelClear : PUIBase
{
	public	UILabel			lbScore;
	public	UILabel			lbLevel;
	public	UILabel			lbClover;
	public	GameObject		goClearReward;
	public	GameObject		goRewardNotice;
	public	Animator		ani;

	/// <summary>
	/// Highest grade a clear can earn; it gates the Level/Flower quest count and the clover reward
	/// window.
	/// </summary>
	const int MAX_GRADE = 3;

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push( gameObject, "OnClose" );
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}

	public void Init( int level, int score, int grade )
	{
		Debug.Log( string.Format("PUIPopupLevelClear:Init() lv={0},Score={1},Grade={2}",level,score,grade) );

		gameObject.SetActive( true );

		lbScore.text = string.Format( Localization.Get("PopLevel_clearscore"), score.ToString("N0") );
		lbLevel.text = string.Format( Localization.Get("PopLevel_lv"), level );

		GSingletonMono<PUserManager>.Inst.Heart += 1;	// 하트 한개 증가

		ShowGrade( grade );

		// The stored grade is read before UpdateStageClearGrade records the new one. The quest
		// count rises only when the stored grade is not already 3 and this clear is grade 3.
		if( MAX_GRADE != GSingletonMono<PWorldMapManager>.Inst.GetStageClearGrade(level) && MAX_GRADE == grade )
		{
			GSingletonMono<PQuestManager>.Inst.AddCount( "Level", "Flower", 1 );
		}

		// 진행된 스테이지 번호
		if( GSingletonMono<PWorldMapManager>.Inst.playStageIndex == GSingletonMono<PWorldMapManager>.Inst.nowStageIndex )
		{
			// Progress advances only when the stage just played is the current nowStageIndex.
			// Replaying any other stage leaves nowStageIndex unchanged.
			GSingletonMono<PWorldMapManager>.Inst.nowStageIndex++;
		}

		GSingletonMono<PWorldMapManager>.Inst.UpdateStageClearGrade( level, grade );
		GSingletonMono<PWorldMapManager>.Inst.AddStageClearCount( level );	// 클리어 회수

		// The count is read after AddStageClearCount, so clears one to three pay out grade clovers
		// and later clears show the notice instead. For example, a second clear at grade 2 adds 2
		// clovers.
		bool bHasClover = MAX_GRADE >= GSingletonMono<PWorldMapManager>.Inst.GetStageClearCount( level );
		if (bHasClover) {
			GSingletonMono<PUserManager>.Inst.Clover += grade;
		}
		goClearReward.SetActive( bHasClover );
		goRewardNotice.SetActive( !bHasClover );

		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Level", "Clear", "Level clear", level );
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Level", "ClearRate", "Level ClearRate", grade );
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Level", "ClearScore", "Level Score", score );

		// leaderboard reporting
		if( GSingletonMono<GVBGameServicesManager>.Inst.authenticated )
		{
			// Each grade point adds 1000 to the reported value, so score 12,345 at grade 2 reports
			// 14,345.
			int nReportScore = score + grade * 1000;
			GSingletonMono<GVBGameServicesManager>.Inst.ReportScoreWithGlobalID( "Leardboard", nReportScore, null );
		}
	}

	/// <summary>
	/// 레벨에 따른 꽃잎 표현
	/// </summary>
	/// <param name="grade"></param>
	void ShowGrade( int grade )
	{
		// A grade of 0 or below fires no animation trigger and leaves the clover label unchanged.
		if( 0 >= grade )
		{
			return;
		}
		// The trigger name is built from the grade, so grade 2 fires "ScoreRating-2".
		ani.SetTrigger( string.Format("ScoreRating-{0}",grade) );
		lbClover.text = string.Format("x{0}", grade );
	}

	public void OnNextLevel()
	{
		Debug.Log( "PUIPopupLevelClear:OnNextLevel()" );

		GSingletonMono<PWorldMapManager>.Inst.nextPopup = true;
		// StageFailed is set false here, unlike the fail popup's exit, which sets it true before
		// the same scene load.
		GSingletonMono<PUserManager>.Inst.StageFailed = false;
		// 신규로 광고 시나리오 시작
		SceneManager.LoadScene( "Admob" );
	}

	public void OnPackageGood1()
	{
		Debug.Log( "PUIPopupLevelClear:OnPackageGood1()" );


		// With fewer than 30 berries, the shortfall popup receives the balance and the balance
		// minus 30. That second value is negative and is shown as an absolute value, so 12 berries
		// shows a need of 18.
		if (GSingletonMono<PUserManager>.Inst.Berry < 30) {
			Debug.Log( "PUIPopupLevelClear:OnPackageGood2() not enough berry" );

			GSingletonMono<PUIManager>.Inst.uiPopupNotEnoughBerryForShop.gameObject.SetActive( true );
			GSingletonMono<PUIManager>.Inst.uiPopupNotEnoughBerryForShop.Init( GSingletonMono<PUserManager>.Inst.Berry, GSingletonMono<PUserManager>.Inst.Berry - 30 );
			return;
		}

		GSingletonMono<PUIManager>.Inst.uiPopupPackagePurchase.gameObject.SetActive( true );
		// Package 1 costs 30 berries; nothing is deducted until the purchase popup's OnPurchase
		// runs.
		GSingletonMono<PUIManager>.Inst.uiPopupPackagePurchase.Init( 1, 30 );
	}

	public void OnPackageGood2()
	{
		Debug.Log( "PUIPopupLevelClear:OnPackageGood2()" );

		if (GSingletonMono<PUserManager>.Inst.Berry < 54) {
			Debug.Log( "PUIPopupLevelClear:OnPackageGood2() not enough berry" );
			GSingletonMono<PUIManager>.Inst.uiPopupNotEnoughBerryForShop.gameObject.SetActive( true );
			GSingletonMono<PUIManager>.Inst.uiPopupNotEnoughBerryForShop.Init( GSingletonMono<PUserManager>.Inst.Berry, GSingletonMono<PUserManager>.Inst.Berry - 54 );
			return;
		}

		GSingletonMono<PUIManager>.Inst.uiPopupPackagePurchase.gameObject.SetActive( true );
		// Package 2 costs 54 berries and is passed the same way as package 1.
		GSingletonMono<PUIManager>.Inst.uiPopupPackagePurchase.Init( 2, 54 );
	}

	public void OnShare()
	{
		Debug.Log( "PUIPopupLevelClear:OnShare()" );

		// Sharing needs a Facebook connection; without one, the connection-needed popup opens
		// instead.
		if( GSingletonMono<GFaceBookManager>.Inst.connected )
		{
			switch (Localization.language) {
			case "Korean":
				GSingletonMono<GFaceBookManager>.Inst.Share (
					"https://share.example/app",
					"펫vs.좀비2 - 좀비 바이러스",
					"펫을 매칭해서 좀비를 공격하고, 마을을 구해주세요.",
					"당황하지 말고 매칭!!",
					"https://store.example/game",
					this.OnFaceBookShareCB );
				break;
			case "Japanese":
				GSingletonMono<GFaceBookManager>.Inst.Share (
					"https://share.example/app",
					"ペットvs.ゾンビ2 - ゾンビウイルス",
					"ペットをマッチングしてゾンビを攻撃し、村を救う。",
					"あわてずにマッチング！",
					"https://store.example/game",
					this.OnFaceBookShareCB );
				break;
			default:
				GSingletonMono<GFaceBookManager>.Inst.Share (
					"https://share.example/app",
					"Pet vs. Zombie 2 - Zombie Virus",
					"Attack the zombies by matching the pets and save the village.",
					"Do not panic! Just match!",
					"https://store.example/game",
					this.OnFaceBookShareCB );
				break;
			}
		}
		else
		{
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupFBNeedConnection.gameObject.SetActive( true );
		}
	}

	// worldmap 으로 돌아가기
	public void OnClose()
	{
		Debug.Log( "PUIPopupLevelClear:OnClose()" );

		// Leaving after a clear also goes through the "Admob" scene, with StageFailed cleared.
		GSingletonMono<PUserManager>.Inst.StageFailed = false;
		SceneManager.LoadScene( "Admob" );
	}

	void OnFaceBookShareCB( string postID, string error, bool IsCancelled )
	{
		// Cancelled or failed shares show nothing; only a successful share opens the shared popup.
		if( IsCancelled || !string.IsNullOrEmpty(error) )
		{	// 취소됨, 에러
		}
		else
		{
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupFBShared.gameObject.SetActive( true );
		}
	}
}
