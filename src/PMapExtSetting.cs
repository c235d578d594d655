using UnityEngine;

/// <summary>
/// Extra settings of a stage: the booster in each booster slot of the level popup, Total for a
/// locked slot.
/// </summary>
public class PMapExtSetting
{
	public PItemManager.E_TYPE[] booster = new PItemManager.E_TYPE[PMapData.BOOSTER_MAX];

	public void Clear()
	{
		for( int i = 0; i < booster.Length; ++i )
		{
			booster[i] = PItemManager.E_TYPE.Total;
		}
	}
}
