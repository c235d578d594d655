// The world map's part of the scenes: what the stage popups look up, the tutorials and the HUD badges.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The tutorials PTutorialManager opens, one prefab each by name.</summary>
	static readonly string[] Tutorials = { "Level", "Quest", "Roulette", "Lab", "BattleZone" };

	static partial void MapPopups(PWorldMapUIManager ui)
	{
		// The level popup's grade marks, mission slots and booster slots.
		GameObject level = ui.uiPopupLevel.gameObject;
		for (int i = 1; i <= 3; i++)
		{
			Build.Path(level, "Animation/Level Rating/Rating-" + i + "/Mark/Sprite");
			string mission = "Animation/Mission/Mission-" + i;
			Build.Path(level, mission + "/Sprite (Lock)");
			Build.Add<UILabel>(level, mission + "/Mission Qty/Label (Mission Qty)");
			Build.Path(level, mission + "/Location (Icon)");
			string booster = "Animation/Boosters/Booster-" + i;
			Build.Path(level, booster + "/Sprite (Lock)");
			Build.Path(level, booster + "/Item Add");
			Build.Add<UILabel>(level, booster + "/Item Qty/Label (ItemQty)");
			Build.Path(level, booster + "/Location (Booster)");
		}

		// A tutorial opens at its first step; the confirm button shows after the last.
		foreach (string name in Tutorials)
		{
			Build.Prefab("Prefabs/Tutorial/Tutorial-" + name, go =>
			{
				PUIPopupTutorial tutorial = Build.Add<PUIPopupTutorial>(go);
				foreach (GameObject step in tutorial.goStep) step.SetActive(false);
				tutorial.goConfirm.SetActive(false);
			});
		}
	}

	static partial void MapScene(GameObject root)
	{
		// Each HUD badge sits on its HUD button.
		PWorldMapUIManager ui = root.GetComponentInChildren<PWorldMapUIManager>(true);
		ui.hudMailCount.transform.parent = Build.Path(root, "HUD/PHudMail").transform;
		ui.hudQuestCount.transform.parent = Build.Path(root, "HUD/PHudQuest").transform;
		ui.hudLabCount.transform.parent = Build.Path(root, "HUD/PHudLab").transform;
		ui.hudBattleZoneCount.transform.parent = Build.Path(root, "HUD/PHudBattlezone").transform;
	}
}
