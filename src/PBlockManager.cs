using UnityEngine;

public class PBlockManager : MonoBehaviour
{
	public PMapData map;

	public void Init(int stageID) { throw new System.NotImplementedException(); }
}
