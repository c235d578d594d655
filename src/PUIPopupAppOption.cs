/*
 * Options popup that mirrors the music, sound and push settings held by PUserManager into three
 * toggles and writes toggle changes back. Music and sound toggles show the inverse of the stored
 * mute flags. Achievements, leaderboard and cloud save or load need game-service authentication
 * first: without it the action is stored in m_callbackLogin, login starts, and
 * OnGameServiceLoginCB reruns the action on success. Cloud actions open the shared cloud-service
 * popup in its Proceed state and finish in OnCloudCB, which sets Success or Fail and, after a
 * load, reapplies the push setting.
 */
using UnityEngine;
using System;

public class PUIPopupAppOption : PUIBase
{
	//sound option
	public UIToggle toggleMusic;
	public UIToggle toggleSound;
	public UIToggle togglePush;

	/// <summary>
	/// Action to rerun after a successful game-service login. Each unauthenticated request
	/// overwrites it, so only the most recent one is retried.
	/// </summary>
	System.Action m_callbackLogin;
	
	public override void Awake()
	{
		base.Awake();

		// Toggles are first filled from the stored settings here, once per component lifetime;
		// each toggle handler refreshes its own toggle afterwards.
		ShowMusic();
		ShowSound();
		ShowPush();
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// Registers this popup with PEscapeManager, naming OnClose as its close method. OnDisable
		// pops it, so the registrations stay paired.
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	void ShowMusic() {
		// The toggle is on when music is not muted, so bgmMute true shows an off toggle.
		toggleMusic.value = !GSingletonMono<PUserManager>.Inst.bgmMute;
	}

	void ShowSound()
	{
		toggleSound.value = !GSingletonMono<PUserManager>.Inst.sfxMute;
	}

	void ShowPush()
	{
		togglePush.value = GSingletonMono<PUserManager>.Inst.push;
	}

	public void OnClose()
	{
		Debug.Log("PUIPopupAppOption:OnClose()");

		this.gameObject.SetActive(false);
	}

	public void OnMusicToggle()
	{
		Debug.Log("PUIPopupAppOption:OnMusicToggle()");

		// Stores the inverted toggle value as the mute flag, then re-reads it so the toggle
		// matches what was stored.
		GSingletonMono<PUserManager>.Inst.bgmMute = !toggleMusic.value;
		ShowMusic();
	}

	public void OnSoundToggle()
	{
		Debug.Log("PUIPopupAppOption:OnSoundToggle()");

		GSingletonMono<PUserManager>.Inst.sfxMute = !toggleSound.value;
		ShowSound();
	}

	public void OnPushToggle()
	{
		Debug.Log("PUIPopupAppOption:OnPushToggle()");

		GSingletonMono<PUserManager>.Inst.push = togglePush.value;
		// Turning push on makes the user, lab and battle-zone managers each call Notification.
		// Turning it off clears every pending notification through GVBNotificationManager.
		if (GSingletonMono<PUserManager>.Inst.push) {
			GSingletonMono<PUserManager>.Inst.Notification();
			GSingletonMono<PLabManager>.Inst.Notification();
			GSingletonMono<PBattleZoneManager>.Inst.Notification();
		} else {
			GSingletonMono<GVBNotificationManager>.Inst.RemoveAll();
		}

		// In both branches, the TapjoyUnity push-disabled flag is set to the inverse of the stored
		// push setting.
		TapjoyUnity.Tapjoy.SetPushNotificationDisabled(!GSingletonMono<PUserManager>.Inst.push);
	}
	
	public void OnAchivement()
	{
		Debug.Log("PUIPopupAppOption:OnAchivement()");
		// When not authenticated, login is started and this method is rerun from
		// OnGameServiceLoginCB only if login succeeds; on failure nothing happens.
		if (!GSingletonMono<GVBGameServicesManager>.Inst.authenticated) {
			m_callbackLogin = OnAchivement;
			GSingletonMono<GVBGameServicesManager>.Inst.Login (OnGameServiceLoginCB);
			return;
		}
		GSingletonMono<GVBGameServicesManager>.Inst.ShowAchievementsUI(null);
	}

	public void OnLeaderBoard()
	{
		Debug.Log("PUIPopupAppOption:OnLeaderBoard()");
		if (!GSingletonMono<GVBGameServicesManager>.Inst.authenticated) {
			m_callbackLogin = OnLeaderBoard;
			GSingletonMono<GVBGameServicesManager>.Inst.Login (OnGameServiceLoginCB);
			return;
		}
		GSingletonMono<GVBGameServicesManager>.Inst.ShowLeaderboardUIWithGlobalID ("Leardboard", VoxelBusters.NativePlugins.eLeaderboardTimeScope.ALL_TIME, null);
	}

	public void OnShare()
	{
		Debug.Log("PUIPopupAppOption:OnShare()");
	}

	public void OnLeaderBoardDonPush()
	{
		Debug.Log("PUIPopupAppOption:OnAchievementDonPush()");
	}

	public void OnClickHungryCoupon()
	{
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupInputHungryCoupon.gameObject.SetActive(true);
	}

	public void LoadCloud()
	{
		if (!GSingletonMono<GVBGameServicesManager>.Inst.authenticated) {
			m_callbackLogin = LoadCloud;
			GSingletonMono<GVBGameServicesManager>.Inst.Login (OnGameServiceLoginCB);
			return;
		}
		// Opens the shared popup with Load type in Proceed. OnCloudCB later switches it to Success
		// or Fail.
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCloudService.type = PUIPopupCloudService.E_TYPE.Load;
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCloudService.state = PUIPopupCloudService.E_STATE.Proceed;
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCloudService.gameObject.SetActive (true);
		GSingletonMono<PStorage>.Inst.LoadCloud (OnCloudCB);
	}

	public void SaveCloud()
	{
		if (!GSingletonMono<GVBGameServicesManager>.Inst.authenticated) {
			m_callbackLogin = SaveCloud;
			GSingletonMono<GVBGameServicesManager>.Inst.Login (OnGameServiceLoginCB);
			return;
		}
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCloudService.type = PUIPopupCloudService.E_TYPE.Save;
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCloudService.state = PUIPopupCloudService.E_STATE.Proceed;
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCloudService.gameObject.SetActive (true);
		GSingletonMono<PStorage>.Inst.SaveCloud (OnCloudCB);
	}

	/// <summary>
	/// Completion handler for both LoadCloud and SaveCloud. It tells them apart by the popup's
	/// type, which each sets before starting its request.
	/// </summary>
	void OnCloudCB(bool success) {
		Debug.Log ("OnCloudCB success=" + success);
		if (success) {
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCloudService.state = PUIPopupCloudService.E_STATE.Success;
		} else {
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCloudService.state = PUIPopupCloudService.E_STATE.Fail;
		}
		// Re-activates the popup so the result is shown even if it was hidden while the request
		// ran.
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCloudService.gameObject.SetActive (true);
		
		if (GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCloudService.type == PUIPopupCloudService.E_TYPE.Save) {
			// Analytics receive 1 for success and 0 for failure.
			GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "CloudService", "Save", success?1:0);
		} else {
			// After a load, the restored settings may differ, so notifications are cleared, the
			// toggle shows the loaded push value and OnPushToggle reapplies it.
			GSingletonMono<GVBNotificationManager>.Inst.RemoveAll();
			ShowPush();
			OnPushToggle();
			GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "CloudService", "Load", success?1:0);
		}
	}

	void OnGameServiceLoginCB(bool success, string error) {
		// A failed login or an empty callback does nothing. The stored action is not cleared after
		// it runs.
		if (success && m_callbackLogin != null) {
			m_callbackLogin();
		}
	}

	public void OnQuit()
	{
		Debug.Log("PUIPopupAppOption:OnQuit()");
		// Leaves the current scene by loading the scene named Intro.
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Intro");
	}
}
