// The scenes, built in code (Unity's scene files are not written): only the objects the scripts look up.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
	public static void Register()
	{
		SceneManager.builders["Intro"] = Intro;
		SceneManager.builders["Map"] = Map;
		SceneManager.builders["Level"] = Level;
		SceneManager.builders["Admob"] = Admob;
		Prefabs();
	}

	/// <summary>The UI root with the UI camera; every scene has one.</summary>
	static GameObject Root()
	{
		GameObject root = Build.Path(null, "UI Root (2D)");
		Build.Add<Camera>(root, "Camera").orthographicSize = 400f;
		Build.Add<UICamera>(root, "Camera");
		return root;
	}

	/// <summary>
	/// PWorldMapUIManager with its popups (closed, as in the scenes) and HUD badges, which the
	/// Intro, Map and Level scenes all carry.
	/// </summary>
	static PWorldMapUIManager Popups(GameObject root)
	{
		PWorldMapUIManager ui = Build.Add<PWorldMapUIManager>(root, "Popups");
		foreach (FieldInfo f in typeof(PWorldMapUIManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			if (f.Name.StartsWith("ui")) ((Component)f.GetValue(ui)).gameObject.SetActive(false);
		}
		Build.Add<UILabel>(ui.uiPopupLevelLocked.gameObject, "Animation/Button (Release by Flower)_Disable");
		Build.Add<UILabel>(ui.uiPopupLevelLocked.gameObject, "Animation/Button (Release by Flower)");
		WalletPopups(ui);
		MapPopups(ui);
		RewardPopups(ui);
		LabPopups(ui);
		OptionPopups(ui);
		return ui;
	}

	// Each area of the game adds what its scripts look up, and the prefabs they load, in a file of its own.
	static partial void WalletPopups(PWorldMapUIManager ui);
	static partial void MapPopups(PWorldMapUIManager ui);
	static partial void RewardPopups(PWorldMapUIManager ui);
	static partial void LabPopups(PWorldMapUIManager ui);
	static partial void OptionPopups(PWorldMapUIManager ui);
	static partial void MapScene(GameObject root);
	static partial void LevelScene(GameObject root);

	static void Intro()
	{
		GameObject root = Root();
		PSceneIntro intro = Build.Add<PSceneIntro>(root, "Intro");
		intro.goButtons.SetActive(false);
		GUnityADSSetting ads = Build.Add<GUnityADSSetting>(root, "Unity Ads");
		ads.aosGameID = ads.iosGameID = "local-game";
		Popups(root);
	}

	static void Admob()
	{
		Build.Add<PSceneAdmob>(Root(), "Admob");
	}

	static void Level()
	{
		GameObject root = Root();
		Build.Add<PScenePlay>(root, "Play");
		Popups(root);
		LevelScene(root);
	}

	/// <summary>The stage IDs of each theme's stage nodes.</summary>
	static readonly int[][] Themes = { new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 }, new[] { 17, 18, 19, 20, 21, 22 } };

	static void Map()
	{
		GameObject root = Root();
		Build.Add<PSceneWorldMap>(root, "Scene");
		Build.Add<Collider>(root, "Drag region (Map)");

		GameObject nodes = Build.Path(root, "Panel_LevelNode");
		Build.Add<UIPanel>(nodes);
		Build.Add<UIScrollView>(nodes);
		GameObject bg = Build.Path(root, "Panel_BG");
		Build.Add<UIPanel>(bg);
		Build.Add<UIScrollView>(bg);
		Build.Add<UISprite>(bg, "Bg/Ground (Green)/Sprite (Green Land)").height = 200;
		Build.Add<UISprite>(bg, "Bg/Sprite (Desert)").height = 4000;
		GameObject dynamic = Build.Path(root, "Panel_BG_Dynamic");
		Build.Add<UIPanel>(dynamic);
		Build.Add<UIScrollView>(dynamic);

		// Stage nodes climb the map 150 apart; theme 1 ends with the lock node of lock 1, and
		// stage 5 is a reward node. Each stage has a decoration whose Clear part, hidden until
		// PWorldMapManager switches it on, shows it cleared.
		int y = 0;
		for (int t = 0; t < Themes.Length; t++)
		{
			GameObject theme = Build.Path(nodes, "Location/Theme" + (t + 1));
			theme.transform.localPosition = new Vector3(0, y, 0);
			foreach (int id in Themes[t])
			{
				GameObject node = Build.Path(theme, "Stage-" + id);
				node.transform.localPosition = new Vector3(id % 2 == 0 ? 100 : -100, 150 * (id - 1) - y, 0);
				Build.Add<UISprite>(node, "Sprite (StageBtn)").spriteName = "StageButton (Lock)";
				Build.Add<UILabel>(node, "Label (Level)");
				Build.Add<UISprite>(node, "Sprite (Road)");
				Build.Add<UISprite>(node, "Sprite (Road) D");
				if (5 == id) Build.Path(node, "Reward Level");
				GameObject group = Build.Path(dynamic, "HorGroup/Object-" + id);
				group.transform.localPosition = node.transform.localPosition + theme.transform.localPosition;
				GameObject deco = Build.Path(group, "Position-" + id);
				Build.Path(deco, "Default");
				Build.Add<Animator>(deco, "Clear");
				Build.Add<ParticleSystem>(deco, "Clear");
				Build.Path(deco, "Clear").SetActive(false);
			}
			if (0 == t)
			{
				GameObject lockNode = Build.Path(theme, "Lock-16-1");
				lockNode.transform.localPosition = new Vector3(0, 150 * Themes[t].Length - y - 75, 0);
				Build.Add<UISprite>(lockNode, "Sprite (StageBtn)");
				Build.Add<UISprite>(lockNode, "Stage Lock (Deco)");
			}
			y += 150 * Themes[t].Length;
		}
		dynamic.AddComponent<PUIWorldMapObjPanel>().clearObject = true;

		GameObject hud = Build.Path(root, "HUD");
		foreach (Type type in new[] { typeof(PHudHeart), typeof(PHudStrawberry), typeof(PHudClover), typeof(PHudTCoin), typeof(PHudMail), typeof(PHudQuest),
			typeof(PHudLab), typeof(PHudBattlezone), typeof(PHudRoulette), typeof(PHudDailyGift), typeof(PHudAppOption), typeof(PHudFacebook),
			typeof(PHudGameNotice), typeof(PHudShop), typeof(PHudTwitter), typeof(PHudDonPush), typeof(TestEditLevel) })
		{
			Build.Add(Build.Path(hud, type.Name), type);
		}
		Popups(root);
		MapScene(root);
	}

	static void Prefabs()
	{
		Build.Prefab("Prefabs/Worldmap/Navi", go => Build.Add<Animator>(go, "Animation"));
		// The help marker's clip ends with the event that takes the marker away.
		Build.Prefab("Prefabs/Worldmap/Help", go =>
		{
			Build.Add<PUIWorldMapHelp>(go);
			Animator ani = Build.Add<Animator>(go);
			ani.playOnEnable = true;
			ani.animationEvent = "OnTweenEndAnimation";
		});
		for (int n = 1; n <= 3; n++)
		{
			Build.Prefab("Prefabs/Worldmap/Level Rating on Map-" + n, go => Build.Add<Animator>(go, "Animation"));
		}
		Build.Prefab("Prefabs/Worldmap/Level Release on Map", go => Build.Add<Animator>(go, "Animation"));
		for (PItemManager.E_TYPE type = PItemManager.E_TYPE.PetDelete; type < PItemManager.E_TYPE.Total; type++)
		{
			string name = PItemManager.GetPrefabName(type);
			Build.Prefab((PItemManager.E_TYPE.Heart > type ? "Prefabs/Booster/" : "Prefabs/Item/") + name, go => Build.Add<UISprite>(go).spriteName = name);
		}
		// The mission icons, which the map's level popup and the Level scene's mission intro show.
		for (EMission type = EMission.SCORE; type <= EMission.ZOMBIE; type++)
		{
			string name = type.ToString();
			Build.Prefab(PHudMission.GetMissionPrefabName(type), go => Build.Add<UISprite>(go).spriteName = name);
		}
	}
}
