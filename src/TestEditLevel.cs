/*
 * Debug buttons that add 20 hearts or 50 berries, or that clear the current stage with a random
 * grade and advance the map.
 */
using UnityEngine;


public class TestEditLevel : PUIBase {

	public void OnClickHeart()
	{
		GSingletonMono<PUserManager>.Inst.Heart += 20;
	}

	public void OnClickBerry()
	{
		GSingletonMono<PUserManager>.Inst.Berry += 50;
	}

	public void OnClearLevel()
	{
		GSingletonMono<PWorldMapManager>.Inst.playStageIndex = GSingletonMono<PWorldMapManager>.Inst.nowStageIndex;
		// Random.Range with int bounds excludes the max, so the grade is 1, 2 or 3.
		GSingletonMono<PWorldMapManager>.Inst.UpdateStageClearGrade(GSingletonMono<PWorldMapManager>.Inst.GetStageID (GSingletonMono<PWorldMapManager>.Inst.playStageIndex), Random.Range(1,4));
		GSingletonMono<PWorldMapManager>.Inst.nowStageIndex++;
		GSingletonMono<PWorldMapManager>.Inst.Init ();
	}
}
