// Stand-in for the native plugin's game-services wrapper: Login signs in a local stand-in user; achievements, scores and views are logged.
using UnityEngine;
using VoxelBusters.NativePlugins;

public class GVBGameServicesManager : MonoBehaviour
{
	public delegate void funcLogin(bool success, string error);
	public delegate void funcLoad(bool error);
	public delegate void funcReport(bool success, string error);
	public delegate void funcView(string error);

	public bool authenticated = false;

	/// <summary>
	/// A real Game Center or Play Games sign-in is asynchronous and may show a prompt. Here the
	/// callback answers success synchronously, and the local user gets a fixed identifier.
	/// </summary>
	public void Login(funcLogin callback)
	{
		Debug.Log("GVBGameServicesManager:Login()");
		authenticated = true;
		NPBinding.GameServices.LocalUser.Identifier = "local-player";
		if (callback != null)
		{
			callback(true, null);
		}
	}

	public void LoadAchievements(funcLoad callback)
	{
		Debug.Log("GVBGameServicesManager:LoadAchievements()");
		if (callback != null)
		{
			callback(!authenticated);
		}
	}

	public void LoadAchievementDescriptions(funcLoad callback)
	{
		Debug.Log("GVBGameServicesManager:LoadAchievementDescriptions()");
		if (callback != null)
		{
			callback(!authenticated);
		}
	}

	public void ReportProgressWithGlobalID(string globalID, double progress, funcReport callback)
	{
		Debug.Log("GVBGameServicesManager:ReportProgressWithGlobalID(" + globalID + ", " + progress + ")");
		Report(callback);
	}

	public void ReportScoreWithGlobalID(string globalID, long score, funcReport callback)
	{
		Debug.Log("GVBGameServicesManager:ReportScoreWithGlobalID(" + globalID + ", " + score + ")");
		Report(callback);
	}

	public void ShowAchievementsUI(funcView callback)
	{
		Debug.Log("GVBGameServicesManager:ShowAchievementsUI()");
		if (callback != null)
		{
			callback(null);
		}
	}

	public void ShowLeaderboardUIWithGlobalID(string globalID, eLeaderboardTimeScope timeScope, funcView callback)
	{
		Debug.Log("GVBGameServicesManager:ShowLeaderboardUIWithGlobalID(" + globalID + ", " + timeScope + ")");
		if (callback != null)
		{
			callback(null);
		}
	}

	void Report(funcReport callback)
	{
		if (callback != null)
		{
			callback(authenticated, authenticated ? null : "Not signed in");
		}
	}
}
