using UnityEngine;

public class PHudMission : PUIBase
{
	public static string GetMissionPrefabName(EMission mission) { throw new System.NotImplementedException(); }
	public void Destory() { throw new System.NotImplementedException(); }
}
