using UnityEngine;

/// <summary>
/// The stage's map data; the match-3 board that would play on it is not part of this code.
/// </summary>
public class PBlockManager : MonoBehaviour
{
	public PMapData map = new PMapData();

	public void Init(int stageID)
	{
		map.Load(string.Format("Map/{0}", stageID));
	}
}
