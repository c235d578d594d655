/*
 * Pauses the game while open by setting Time.timeScale to zero, and restores it on disable. From
 * here the player can continue, restart the level for one heart, or return to the map through the
 * "Admob" scene with StageFailed set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PUIPopupOption : PUIBase
{
	public override void OnEnable()
	{
		base.OnEnable();

		Time.timeScale = 0.0f;
		GSingletonMono<PEscapeManager>.Inst.Push( gameObject, "OnContinue" );
	}

	void OnDisable()
	{
		// Every exit deactivates the popup or leaves the scene, so normal time comes back on each
		// path out.
		Time.timeScale = 1.0f;
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}

	// 계속하기
	public void OnContinue()
	{
		Debug.LogWarning( "PUIPopupOption:OnContinue()" );
		gameObject.SetActive( false );
	}

	// 다시하기
	public void OnRestart()
	{
		Debug.LogWarning( "PUIPopupOption:OnRestart()" );

		// With no hearts, this popup closes and the heart shop opens in in-game mode with Restart
		// as its callback.
		if (0 >= GSingletonMono<PUserManager>.Inst.Heart) {
			// 팝업 상점을 부름
			gameObject.SetActive( false ); // 자기는 닫고
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.inGameContinue = true;
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.gameObject.SetActive( true );
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.Init( Restart );
			return;
		}
		
		Restart();
	}
	
	void Restart()
	{
		// One heart is spent for each restart before the play is reset.
		GSingletonMono<PUserManager>.Inst.Heart -= 1;
		// 게임시작하기
		GSingletonMono<PPlayManager>.Inst.Reset();
		gameObject.SetActive( false );
	}

	// worldmap 으로 돌아가기
	public void OnGotoMap()
	{
		Debug.LogWarning( "PUIPopupOption:OnGotoMap()" );

		GSingletonMono<PUserManager>.Inst.StageFailed = true;
		SceneManager.LoadScene( "Admob" );
	}
}
