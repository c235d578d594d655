// Stand-in for the AdMob ad SDK wrapper: ads are logged, a rewarded ad is ready after RequestAds and completes at once.
using UnityEngine;

public class GAdmobManager : MonoBehaviour
{
	public delegate void func(bool error);
	public delegate void funcReward(bool error, int nRewardQty);

	private bool m_IsReadyReward = false;

	public void RequestAds()
	{
		Debug.Log("GAdmobManager:RequestAds()");
		m_IsReadyReward = true;
	}

	public bool IsReadyReward()
	{
		return m_IsReadyReward;
	}

	/// <summary>
	/// The ad is watched to the end at once; the next one stays ready, as if loaded right after.
	/// </summary>
	public void ShowRewardAd(funcReward callback)
	{
		Debug.Log("GAdmobManager:ShowRewardAd() ready=" + m_IsReadyReward);
		if (callback != null)
		{
			callback(!m_IsReadyReward, m_IsReadyReward ? 1 : 0);
		}
	}

	public void ShowInterstitial(func callback)
	{
		Debug.Log("GAdmobManager:ShowInterstitial()");
		if (callback != null)
		{
			callback(false);
		}
	}

	public void ShowBanner()
	{
		Debug.Log("GAdmobManager:ShowBanner()");
	}

	public void HideBanner()
	{
		Debug.Log("GAdmobManager:HideBanner()");
	}
}
