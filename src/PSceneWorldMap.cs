/*
 * Starts the world map scene: it logs the screen, plays its music, initializes the UI and map
 * managers, and shows the banner and the Worldmap placement. It also ties PWorldMapManager's
 * enabled state to this object's.
 */
using UnityEngine;
//
using UnityEngine.SceneManagement;

public class PSceneWorldMap : MonoBehaviour
{
	void Awake()
	{
		Debug.Log("PSceneWorldMap:Awake()");
	}
	void Start()
	{
		Debug.Log("PSceneWorldMap:Start()");
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Worldmap", "Worldmap");
		GSingletonMono<GSoundManager>.Inst.AddBGM ("Sounds/Bgm/Bgm(Worldmap)");
		GSingletonMono<PWorldMapUIManager>.Inst.Init();

		GSingletonMono<PWorldMapManager>.Inst.Init ();
		GSingletonMono<GAdmobManager>.Inst.ShowBanner();
        GSingletonMono<GTapJoyManager>.Inst.ShowPlacement("Worldmap");
		// The LevelClear placement is also shown when the map manager's nextPopup flag is set.
		if(GSingletonMono<PWorldMapManager>.Inst.nextPopup == true)
		{
			GSingletonMono<GTapJoyManager>.Inst.ShowPlacement("LevelClear");
		}
	}
	void OnEnable()
	{
		GSingletonMono<PWorldMapManager>.Inst.enabled = true;
	}

	void OnDisable()
	{
		GSingletonMono<PWorldMapManager>.Inst.enabled = false;
	}

}
