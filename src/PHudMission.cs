using UnityEngine;

/// <summary>
/// The missions shown during play.
/// </summary>
public class PHudMission : PUIBase
{
	/// <summary>
	/// The icon prefab of a mission, e.g. "Prefabs/Mission/PET"; empty for NONE.
	/// </summary>
	public static string GetMissionPrefabName(EMission mission)
	{
		if (EMission.NONE == mission)
		{
			return string.Empty;
		}
		return "Prefabs/Mission/" + mission;
	}

	/// <summary>
	/// The HUD holds no icons of its own here (its counters follow the board, which is not
	/// written), so there is nothing to give back.
	/// </summary>
	public void Destory()
	{
	}
}
