/*
 * Sends achievement progress to the game service only once the player is signed in; earlier calls
 * are dropped rather than queued, and the callback only logs the result.
 */
using UnityEngine;

/// <summary>
/// Reports achievement progress to the game service.
/// </summary>
public class PAchievementsManager : MonoBehaviour
{
	public void UpdateProgress(PAchievementsCsv.E_TYPE type, int value)
	{
		if (false == GSingletonMono<GVBGameServicesManager>.Inst.authenticated)
		{
			return;
		}
		GSingletonMono<GVBGameServicesManager>.Inst.ReportProgressWithGlobalID(PAchievementsCsv.GetGlobalID(type), value, OnReportCB);
	}

	void OnReportCB(bool success, string error)
	{
		Debug.Log("PAchievementsManager:OnReportCB() success=" + success);
	}
}
