/*
 * Checks the option popup and the service popups reached from the map HUD. These cover the music
 * and sound toggles, the push toggle and notice scheduling, and game service sign-in. They also
 * cover quitting to the intro, cloud save and load with retry, Facebook connect and share, and the
 * game notice pages. Each test loads the Map scene, changes a manager field directly, then clicks
 * HUD buttons and popup handlers through Do. Checks read manager fields, popup visibility and the
 * captured log.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class OptionTests : GameTest
{
	[Fact]
	public void OptionTogglesShowSavedFlagsAndTheSoundFollowsThem()
	{
		Load("Map");
		Inst<PUserManager>().bgmMute = true;
		Do("click HUD/PHudAppOption");
		PUIPopupAppOption option = UI.uiPopupAppOption;
		// The toggles mirror the saved flags: a muted bgm shows the music toggle off, while an
		// unmuted sfx shows the sound toggle on.
		Assert.False(option.toggleMusic.value);
		Assert.True(option.toggleSound.value);

		Do("click uiPopupAppOption/toggleMusic");
		Do("click uiPopupAppOption/toggleSound");
		Assert.False(Inst<PUserManager>().bgmMute);
		Assert.False(Inst<GSoundManager>().bgm.mute);
		Assert.True(Inst<PUserManager>().sfxMute);
		// With sfx muted, the sound manager adds no effect and returns null.
		Assert.Null(Inst<GSoundManager>().Add("Sounds/Effect"));
	}

	[Fact]
	public void PushToggleReschedulesTheNoticesOrRemovesThemAll()
	{
		Load("Map");
		Inst<PUserManager>().push = false;
		Inst<PUserManager>().Heart = 0;
		// Zero hearts, a pending lab slot and a started battle each give one of the three notices
		// checked below.
		Inst<PLabManager>().SetStatus(0, PLabStatus.E_TYPE.PENDING);
		Inst<PBattleZoneManager>().StartBattle();
		Do("click HUD/PHudAppOption");
		Assert.False(UI.uiPopupAppOption.togglePush.value);

		Do("click uiPopupAppOption/togglePush");
		Assert.True(Inst<PUserManager>().push);
		// Turning push on schedules the notices in this order: heart full, lab finish, battle
		// zone. The messages are compared through Localization.Get.
		Assert.Equal(new[] { "Noti_HeartFull", "Noti_LabFinish", "Noti_BattleZone" }.Select(Localization.Get), Inst<GVBNotificationManager>().scheduled.Select(n => n.message));

		Do("click uiPopupAppOption/togglePush");
		Assert.False(Inst<PUserManager>().push);
		// Turning push off removes every scheduled notice.
		Assert.Empty(Inst<GVBNotificationManager>().scheduled);
	}

	[Fact]
	public void GameServiceViewsSignInFirstAndQuitGoesToTheIntro()
	{
		Load("Map");
		Inst<GVBGameServicesManager>().authenticated = false;
		Do("click HUD/PHudAppOption");
		Do("click uiPopupAppOption OnAchivement");
		int login = log.IndexOf("GVBGameServicesManager:Login()");
		// The first Login entry must come before the achievements view is shown.
		Assert.InRange(login, 0, log.IndexOf("GVBGameServicesManager:ShowAchievementsUI()"));
		Do("click uiPopupAppOption OnLeaderBoard");
		Assert.Contains("GVBGameServicesManager:ShowLeaderboardUIWithGlobalID(Leardboard, ALL_TIME)", log);
		// No second Login appears, so the leaderboard view ran without signing in again.
		Assert.Equal(login, log.LastIndexOf("GVBGameServicesManager:Login()"));

		Do("click uiPopupAppOption OnQuit");
		Assert.NotNull(Object.FindObjectOfType<PSceneIntro>());
	}

	[Fact]
	public void CloudSaveStoresTheProgressAndLoadBringsItBack()
	{
		Load("Map");
		PUIPopupCloudService cloud = UI.uiPopupCloudService;
		Inst<PUserManager>().Heart = 3;
		Do("click HUD/PHudAppOption");
		Do("click uiPopupAppOption SaveCloud");
		// The cloud save writes a cloud.json file in the working directory.
		Assert.True(File.Exists("cloud.json"));
		Assert.Equal(Localization.Get("Cloud_save"), cloud.uiLabelMsg.text);
		Assert.True(cloud.goCloudSuccess.activeSelf);
		Assert.False(cloud.goProceed.activeSelf);
		Do("click uiPopupCloudService OnClickOK");

		Inst<PUserManager>().Heart = 0;
		Do("click uiPopupAppOption LoadCloud");
		// Loading from the cloud brings back the saved 3 hearts, replacing the 0 set just above.
		Assert.Equal(3, Inst<PUserManager>().Heart);
		Assert.True(cloud.goCloudSuccess.activeSelf);
		// Three hearts is below full, so the load also schedules the heart-full notice.
		Assert.Contains(Inst<GVBNotificationManager>().scheduled, n => n.message == Localization.Get("Noti_HeartFull"));
		Do("click uiPopupCloudService OnClickOK");
		Assert.False(cloud.gameObject.activeSelf);
	}

	[Fact]
	public void CloudLoadWithNothingSavedFailsAndRetryLoadsAgain()
	{
		Load("Map");
		PUIPopupCloudService cloud = UI.uiPopupCloudService;
		Do("click HUD/PHudAppOption");
		Do("click uiPopupAppOption LoadCloud");
		// With nothing saved, the load shows the fail view and hides the success view.
		Assert.True(cloud.goCloudFail.activeSelf);
		Assert.False(cloud.goCloudSuccess.activeSelf);

		Inst<PStorage>().SaveCloud(success => { });
		Do("click uiPopupCloudService OnClickRetry");
		// The retry logs a second Load, and it succeeds because a save was made just before it.
		Assert.Equal(2, log.FindAll(l => l.StartsWith("GVBCloudServiceManager:Load()")).Count);
		Assert.True(cloud.goCloudSuccess.activeSelf);
		Assert.False(cloud.goCloudFail.activeSelf);
	}

	[Fact]
	public void FacebookShareAsksToConnectFirstAndTheSharedPopupCountsTheQuest()
	{
		Load("Map");
		Inst<GFaceBookManager>().Logout();
		Do("click HUD/PHudFacebook");
		Do("click uiPopupFBNeedConnection OnCancel");
		Assert.False(UI.uiPopupFBNeedConnection.gameObject.activeSelf);
		// Cancel closes the connect popup without connecting.
		Assert.False(Inst<GFaceBookManager>().connected);

		Do("click HUD/PHudFacebook");
		Do("click uiPopupFBNeedConnection OnClickOk");
		Assert.True(Inst<GFaceBookManager>().connected);
		Do("click uiPopupFBConnected OnClickOk");
		Assert.False(UI.uiPopupFBConnected.gameObject.activeSelf);

		UI.uiPopupAppClose.gameObject.SetActive(true);
		Do("click uiPopupAppClose OnClickShare");
		Assert.True(UI.uiPopupFBShared.gameObject.activeSelf);
		Do("click uiPopupFBShared OnClickOk");

		// The share quest (seq 4) shows from level 4.
		Inst<PWorldMapManager>().nowStageIndex = 3;
		Do("click HUD/PHudFacebook");
		Do("click uiPopupFBShared OnClickOk");
		Assert.False(UI.uiPopupFBShared.gameObject.activeSelf);
		// The quest count goes to 1 when OK is clicked on the shared popup.
		Assert.Equal(1, Inst<PQuestManager>().Get(4).count);

		// The level clear popup shares too.
		Do("click \"Theme1/Stage-1\" OnClickStage");
		Do("click \"Popups/uiPopupLevel\" OnGo");
		Do("click \"UI Root (2D)/Play\" Clear 100 1");
		Do("click uiPopupLevelClear OnShare");
		Assert.True(UI.uiPopupFBShared.gameObject.activeSelf);
	}

	[Fact]
	public void GameNoticeOpensItsPagesAndTheReviewOpensTheStore()
	{
		Load("Map");
		Do("click HUD/PHudGameNotice");
		Do("click uiPopupGameNotice ShowGameNotice_Cafe");
		Do("click uiPopupGameNotice ShowGameNotice_Coupon");
		Do("click uiPopupGameNotice ShowGameNotice_Review");
		// Opening Cafe, then Coupon, then Review leaves Cafe and Coupon both still active.
		Assert.True(UI.uiShowGameNotice_Cafe.gameObject.activeSelf && UI.uiShowGameNotice_Coupon.gameObject.activeSelf);
		Do("click uiShowGameNotice_Review appReview");
		// The review button opens the store link with the configured application store identifier.
		Assert.Contains("NPBinding.Utility:OpenStoreLink(" + NPSettings.Application.StoreIdentifier + ")", log);
		Do("click uiShowGameNotice_Review OnClose");
		Assert.False(UI.uiShowGameNotice_Review.gameObject.activeSelf);

		Do("click uiPopupGameNotice OnClose");
		Assert.False(UI.uiPopupGameNotice.gameObject.activeSelf);
		// Closing the notice sends one analytics event, and the log records its category, action,
		// label and value.
		Assert.Contains("GGoogleAnalyticsManager:event Contents/GameNotice/Close GameNotice 0", log);
	}
}
