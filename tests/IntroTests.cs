/*
 * Tests of the Intro scene and the scenes it leads to. They cover loading, Start and Facebook
 * login both ending on the Map scene, the Admob scene's interstitial after a failed stage, and a
 * berry purchase the store does not pay. StartIntro clears PSceneIntro's private static loaded
 * flag through reflection before each load, so every test sees the Intro load as at a program
 * start.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class IntroTests : GameTest
{
	/// <summary>The Intro as at a program start: loading runs again (its flag is static).</summary>
	public static PSceneIntro StartIntro()
	{
		// Runtime.Reset leaves static fields alone, so without this a later test would find the
		// flag still set and skip loading.
		typeof(PSceneIntro).GetField("g_IsLoaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Load("Intro");
		return Object.FindObjectOfType<PSceneIntro>();
	}

	[Fact]
	public void IntroLoadsEverythingThenStartLoadsTheMap()
	{
		PSceneIntro intro = StartIntro();
		Assert.Equal(1f, intro._LoadingBar.value, 3);
		Assert.True(intro.goButtons.activeSelf);
		Assert.Equal("Welcome! Tap Start to play.", intro.uiLabelDesc.text);
		// The ad request shows only as a log line, caught in GameTest's log.
		Assert.Contains("GAdmobManager:RequestAds()", log);
		Assert.Equal("local-game", Inst<GUnityADSManager>().aosGameID);
		Assert.Equal("local-game", Inst<GUnityADSManager>().iosGameID);

		Do("click \"UI Root (2D)/Intro\" OnClickStart");
		Assert.Equal("Map", SceneManager.activeScene);
		Assert.NotNull(Object.FindObjectOfType<PSceneWorldMap>());
	}

	[Fact]
	public void FacebookLoginShowsSuccessWhoseOkLoadsTheMap()
	{
		PSceneIntro intro = StartIntro();
		Do("click \"UI Root (2D)/Intro\" OnClickFBLogin");
		PUIPopupFBConnetCheck check = UI.uiPopupFBConnectCheck;
		Assert.True(check.gameObject.activeSelf);
		Assert.True(check.goSuccess.activeSelf);
		Assert.False(check.goFailed.activeSelf);

		Do("click \"UI Root (2D)/Intro\" OnClickFBLogout");
		Assert.False(Inst<GFaceBookManager>().connected);
		Assert.Equal("FB Logout", intro.animatorButton.lastTrigger);

		Do("click \"UI Root (2D)/Popups/uiPopupFBConnectCheck\" OnClickLoginSuccess");
		Assert.Equal("Map", SceneManager.activeScene);
	}

	[Fact]
	public void AdmobSceneShowsTheInterstitialOnlyAfterAFailedStage()
	{
		// The flag is set before the scene loads, so the Admob scene sees a failed stage when it
		// starts.
		Inst<PUserManager>().StageFailed = true;
		Load("Admob");
		Assert.Contains("GAdmobManager:ShowInterstitial()", log);
		Assert.Equal("Map", SceneManager.activeScene);

		log.Clear();
		Inst<PUserManager>().StageFailed = false;
		SceneManager.LoadScene("Admob");
		// One short frame shows that, without a failed stage, the scene does not leave at once; it
		// reaches Map only when it settles, and no interstitial is logged.
		Runtime.Frame(0.05f);
		Assert.Equal("Admob", SceneManager.activeScene);
		Program.Settle();
		Assert.Equal("Map", SceneManager.activeScene);
		Assert.DoesNotContain("GAdmobManager:ShowInterstitial()", log);
	}

	[Fact]
	public void BerryPurchaseAnswersNotPaid()
	{
		StartIntro();
		int berry = Inst<PUserManager>().Berry;
		UI.uiPoupStrawberryShop.gameObject.SetActive(true);
		Do("click \"UI Root (2D)/Popups/uiPoupStrawberryShop\" OnBuy10");
		// The unpaid answer leaves berries as they were and opens no confirm popup.
		Assert.Contains("GVBBillingManager:Buy(berry10) paid=False", log);
		Assert.Equal(berry, Inst<PUserManager>().Berry);
		Assert.False(UI.uiPopupConfirmItemPurchase.gameObject.activeSelf);
	}
}
