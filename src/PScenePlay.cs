/*
 * Sets up the in-game scene: it starts the in-game music, logs the screen, and picks the level id
 * from the world map's selected stage when that manager exists. It then initializes the block, UI,
 * play and random-skill managers in that order; OnDisable releases the play and skill managers.
 */
using UnityEngine;


//
using UnityEngine.SceneManagement;

public class PScenePlay : MonoBehaviour
{

	public int CheckLevel;
	
	void Start()
	{		
		GSingletonMono<GSoundManager>.Inst.AddBGM ("Sounds/Bgm/Bgm(InGame)");
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("InGame", "InGame");
		// Without a valid PWorldMapManager, the inspector value of CheckLevel is used.
		if (GSingletonMono<PWorldMapManager>.IsValid())
		{
			CheckLevel = GSingletonMono<PWorldMapManager>.Inst.GetStageID(GSingletonMono<PWorldMapManager>.Inst.playStageIndex);
		}
		GSingletonMono<PBlockManager>.Inst.Init(CheckLevel);
		GSingletonMono<PUIManager>.Inst.Init();
		GSingletonMono<PPlayManager>.Inst.Init();
		GSingletonMono<PRandomSkillManager>.Inst.Init();
	}
	
	void Update()
	{
		
	}
	
	void OnDisable()
	{
		if (null != GSingletonMono<PUIManager>.Inst.hudMission)
		{
			GSingletonMono<PUIManager>.Inst.hudMission.Destory();
		}
		GSingletonMono<PPlayManager>.Inst.Release();
		GSingletonMono<PRandomSkillManager>.Inst.Release();
	}
}
