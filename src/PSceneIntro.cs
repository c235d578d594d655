/*
 * Runs the intro scene. On the first visit only, Start launches OnInit, a coroutine that steps
 * through game-service login, achievement loading, billing, CSV and storage loading, and ad and
 * Facebook setup while filling the loading bar. Service callbacks set the two flags and two
 * counters that OnInit and Update poll. Once the static g_IsLoaded and both callback flags are
 * true, Update shows the buttons a single time and then disables itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//
using UnityEngine.SceneManagement;
using UnityEngine.Assertions;
using VoxelBusters.NativePlugins;

public class PSceneIntro : MonoBehaviour
{
	// 이미 로딩 했었는지..
	static bool g_IsLoaded = false;
	
	public GameObject goButtons;
	public Animator animatorButton;
	public UILabel uiLabelDesc = null;
	public UILabel uiLabelVer = null;

	private bool m_IsLoginCB;
	private bool m_IsBillingCB;
	/// <summary>
	/// Counts achievement callbacks; OnInit continues once it reaches 2.
	/// </summary>
	private int m_nLoadedAchievement;
	/// <summary>
	/// Counts Facebook info callbacks; OnInit continues once it reaches 2.
	/// </summary>
	private int m_nLoadedFaceBook;
	private Coroutine m_coroutine = null;

	public UIProgressBar _LoadingBar;

	void Start()
	{
		GSingletonMono<GIgawManager>.Inst.enabled = true;
		// Mobile players run fullscreen at 60 fps; other platforms run windowed with
		// targetFrameRate -1, Unity's platform default.
		if (Application.platform == RuntimePlatform.IPhonePlayer
			|| Application.platform == RuntimePlatform.Android)
		{
			Screen.fullScreen = true;
			Application.targetFrameRate = 60;
		}
		else
		{
			Screen.fullScreen = false;
			Application.targetFrameRate = -1;
		}

		GSingletonMono<GVBNotificationManager>.Inst.enableRemote = true;
		GSingletonMono<GVBNotificationManager>.Inst.RegisterNotificationTypes(NotificationType.Alert);

		GSingletonMono<PEscapeManager>.Inst.enabled = true;

		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Intro", "Intro");

		if (false == g_IsLoaded)
		{
			m_coroutine = StartCoroutine(OnInit());
		}
		else
		{
			// OnInit is skipped on a return visit, so the flags that Update waits on are set here
			// instead.
			m_IsLoginCB = true;
			m_IsBillingCB = true;
		}

		GSingletonMono<GAdmobManager>.Inst.HideBanner();
	}

	void Update()
	{
		if (true == g_IsLoaded)
		{
			if (true == m_IsLoginCB && true == m_IsBillingCB)
			{
				goButtons.SetActive(true);
				_UpdateFacebookState();
				uiLabelDesc.text = Localization.Get("Intro_Greeting");
				// This is the fifth 0.2 step; with the four steps in OnInit, the bar totals 1.0 on
				// a first visit.
				_LoadingBar.value += 0.2f;
				Debug.LogWarning("LOADING DONE");
				// Turning Update off makes this block run exactly once per scene load.
				this.enabled = false;
			}
		}
	}

	public void OnClickStart()
	{
		SceneManager.LoadScene("Map");
		
	}

	public void OnClickFBLogin()
	{
		//페북 로그인 실행

		GSingletonMono<GFaceBookManager>.Inst.Login(OnFaceBookLoginCB);
	}

	public void OnClickFBLogout()
	{
		//로그아웃.
		GSingletonMono<GFaceBookManager>.Inst.Logout();
		_UpdateFacebookState();
		
	}
	void _UpdateFacebookState()
	{
		if(GSingletonMono<GFaceBookManager>.Inst.connected == true)
		{
			animatorButton.SetTrigger("FB Connected");
		}
		else
		{
			animatorButton.SetTrigger("FB Logout");
		}
	}	
	
	
	IEnumerator OnInit ()
	{	
		yield return new WaitForSeconds (0.1f);

		Screen.sleepTimeout = SleepTimeout.NeverSleep;		
		

		// Japanese text uses higher positions for the label and the buttons: 204 and 134, against
		// 180 and 120 for other languages.
		switch(Localization.language)
		{
		case "Japanese":
			uiLabelDesc.transform.localPosition = new Vector3 (0.0f, 204.0f, 0.0f);
			goButtons.transform.localPosition = new Vector3(0.0f, 134.0f, 0.0f);
			break;
		default:
			uiLabelDesc.transform.localPosition = new Vector3 (0.0f, 180.0f, 0.0f);
			goButtons.transform.localPosition = new Vector3(0.0f, 120.0f, 0.0f);
			break;
		}

		GSingletonMono<GFaceBookManager>.Inst.enabled = true;

		GSingletonMono<GVBGameServicesManager>.Inst.Login(OnGameServiceLoginCB);

		uiLabelDesc.text = Localization.Get("IntroMsg1");
		_LoadingBar.value +=0.2f;

		yield return null;

		// Waits until both achievement loads have called back, or until a failed login has set the
		// count straight to 2.
		while(2 > m_nLoadedAchievement)
		{
			yield return null;
		}

		GSingletonMono<GVBBillingManager>.Inst.Init(this.OnBillingCB);

		yield return null;
		
		// Repeats once per frame for as long as Load() returns true, showing the second message
		// meanwhile.
		while (GSingletonMono<PCsvManager>.Inst.csv.Load())
		{
			uiLabelDesc.text = Localization.Get("IntroMsg2");
			yield return null;
		}

		_LoadingBar.value +=0.2f;

		GSingletonMono<PStorage>.Inst.Load();
		
		
		uiLabelDesc.text = Localization.Get("IntroMsg3");
		_LoadingBar.value +=0.2f;

		yield return null;
		// Skips the TapJoy setup when it is already connected.
		if (GSingletonMono<GTapJoyManager>.Inst.connected == false)
		{
			GSingletonMono<GTapJoyManager>.Inst.InitSDK("YOUR_TAPJOY_SDK_KEY", OnTapJoyInitSDKCB);
		}

		yield return null;
		GSingletonMono<GAdmobManager>.Inst.RequestAds();

		uiLabelDesc.text = Localization.Get("IntroMsg4");
		_LoadingBar.value +=0.2f;

		yield return null;

		// The two requests each bump the counter through OnFaceBookCB; with no connection the
		// counter is set to 2, so the wait below ends at once.
		if(GSingletonMono<GFaceBookManager>.Inst.connected == true)
		{
			m_nLoadedFaceBook = 0;
			GSingletonMono<GFaceBookManager>.Inst.GetMyInfo(OnFaceBookCB);
			GSingletonMono<GFaceBookManager>.Inst.LoadFriend(OnFaceBookCB);
		}
		else
		{
			m_nLoadedFaceBook = 2;
		}
		
		while(2 > m_nLoadedFaceBook)
		{
			yield return null;
		}
		
        m_coroutine = null;
		g_IsLoaded = true;
		uiLabelVer.text = Application.version + "," + Localization.Get("deviceLang");

	}

	/// <summary>
	/// 게임 서비스 로그인 콜백
	/// </summary>
	void OnGameServiceLoginCB(bool success, string error)
	{
		// Set on both success and failure, so Update no longer waits on login either way.
		m_IsLoginCB = true;
		if (success == true)
		{
			// Both load calls share OnGameServiceLoadAchievementsCB, which gives the two
			// increments that OnInit waits for.
			GSingletonMono<GVBGameServicesManager>.Inst.LoadAchievements(this.OnGameServiceLoadAchievementsCB);
			GSingletonMono<GVBGameServicesManager>.Inst.LoadAchievementDescriptions(OnGameServiceLoadAchievementsCB);
			GSingletonMono<GIgawManager>.Inst.SetUserID(NPBinding.GameServices.LocalUser.Identifier);
		}
		else
		{
			// No load callbacks come after a failed login, so the count jumps to 2 and the device
			// identifier is used as the user ID.
			m_nLoadedAchievement = 2;

			//강제 연습을 위해 성공한 척 한다.
			GSingletonMono<GIgawManager>.Inst.SetUserID(SystemInfo.deviceUniqueIdentifier);
		}
	}

	/// <summary>
	/// 게임 서비스 업적 로드 콜백
	/// </summary>
	void OnGameServiceLoadAchievementsCB(bool error)
	{
		// The error flag is ignored; failed loads still count toward the 2.
		m_nLoadedAchievement++;
	}

	/// <summary>
	/// 빌링 콜백
	/// </summary>
	void OnBillingCB(bool success)
	{
		m_IsBillingCB = true;
	}

	/// <summary>
	/// 페이스북 정보 가져온 콜백
	/// </summary>
	void OnFaceBookCB(string error, bool IsCancelled)
	{
		// Counts the callback whatever the error or cancellation state.
		m_nLoadedFaceBook++;
	}

	/// <summary>
	/// 페이스북 로그인 시도한 콜백
	/// </summary>
	void OnFaceBookLoginCB(string error, bool IsCancelled)
	{
		// Sets the check popup's success flag before activating it, because PUIPopupFBConnetCheck
		// reads that flag in OnEnable.
		if (IsCancelled || !string.IsNullOrEmpty(error))
		{
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupFBConnectCheck.success = false;
		}
		else
		{
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupFBConnectCheck.success = true;
		}

		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupFBConnectCheck.gameObject.SetActive(true);
	}

	void OnTapJoyInitSDKCB(bool error)
	{
		// Placements are registered only when the SDK init succeeded.
		if (error == true)
		{
			Debug.Log("TapJoy Init SDK Error");
		}
		else
		{
			GSingletonMono<GTapJoyManager>.Inst.AddPlacement("OfferWall");
			GSingletonMono<GTapJoyManager>.Inst.AddPlacement("CloseBerryShop");
			GSingletonMono<GTapJoyManager>.Inst.AddPlacement("Worldmap");
			GSingletonMono<GTapJoyManager>.Inst.AddPlacement("LevelClear");
			GSingletonMono<GTapJoyManager>.Inst.AddPlacement("Level6");
			GSingletonMono<GTapJoyManager>.Inst.AddPlacement("Level20");
			GSingletonMono<GTapJoyManager>.Inst.AddPlacement("Level35");
		}
	}

}
