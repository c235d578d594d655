/*
 * Routes to the Map scene. After a failed stage it first shows an interstitial ad and hides the
 * banner; otherwise it waits 0.1 seconds and loads Map directly.
 */
using UnityEngine;
using System.Collections;
//
using UnityEngine.SceneManagement;

public class PSceneAdmob : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		if (GSingletonMono<PUserManager>.Inst.StageFailed == true)
		{
			GSingletonMono<GAdmobManager>.Inst.ShowInterstitial(new GAdmobManager.func(OnAdmobCompleteCB));
			GSingletonMono<GAdmobManager>.Inst.HideBanner();
		}
		else
		{
			StartCoroutine(OnNextScene());
		}
	}

	/// <summary>
	/// The error flag is ignored, so Map loads either way.
	/// </summary>
	void OnAdmobCompleteCB(bool error)
	{
		SceneManager.LoadScene("Map");
	}

	IEnumerator OnNextScene()
	{
		yield return new WaitForSeconds(0.1f);
		OnAdmobCompleteCB(false);
	}
}
