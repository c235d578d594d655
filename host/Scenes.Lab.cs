// The lab's slots and the battle zone's gauge, FB slots, showcase and timeline nodes.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the lab and battle zone parts of the shared popup set; Popups calls it after closing
	/// every popup, and Build.Path reuses any part already there, so only the missing parts are
	/// made.
	/// </summary>
	static partial void LabPopups(PWorldMapUIManager ui)
	{
		GameObject lab = ui.uiPopupLab.gameObject;
		// Nine lab slots, LabItem-1 to LabItem-9, each holding its locked, pending, finished and
		// failed states under one item.
		for (int i = 1; i <= 9; i++)
		{
			GameObject item = Build.Path(lab, "Animation/Panel (List)/Grid/LabItem-" + i);
			Build.Add<UILabel>(item, "Lock/Button (LabRelease)/Label (BerryQty)");
			Build.Add<UIEventTrigger>(item, "Lock/Button (LabRelease)");
			Build.Add<UILabel>(item, "Release/Laboratory (Pending)/Label (Making Msg)");
			Build.Add<UIProgressBar>(item, "Release/Laboratory (Pending)/Progress");
			Build.Add<UILabel>(item, "Release/Laboratory (Pending)/Progress/Label (Time)");
			Build.Add<UIEventTrigger>(item, "Release/Laboratory (Pending)/Button (GetNow)");
			Build.Add<UILabel>(item, "Release/Laboratory (Pending)/Button (GetNow)/Label (GetNow)");
			Build.Add<UILabel>(item, "Release/Laboratory (Finish)/Label (Recieve Msg)");
			Build.Add<UIEventTrigger>(item, "Release/Laboratory (Finish)/Button (Recieve)");
			Build.Add<UILabel>(item, "Release/Laboratory (Fail)/Label (Fail Msg)");
			Build.Add<UIEventTrigger>(item, "Release/Laboratory (Fail)/Button (Retry)");
			Build.Path(item, "Release/New Release");
			Build.Add<UILabel>(item, "Release/Counter/Label (LabItem) Qty");
		}

		GameObject zone = ui.uiPopupBattleZone.gameObject;
		for (int i = 1; i <= 5; i++)
		{
			// Bar-1 to Bar-5 go under the activity panel itself, not the zone's Animation part,
			// and are added to listBar in that order.
			ui.uiPopupBattleZone.bzActivity.listBar.Add(Build.Path(ui.uiPopupBattleZone.bzActivity.gameObject, "Bar-" + i));
		}
		for (int i = 1; i <= 3; i++)
		{
			GameObject friend = Build.Path(zone, "Animation/FB/FB Friend-" + i);
			Build.Add<UIEventTrigger>(friend, "Button (FB Add)");
			Build.Path(friend, "Invited");
			Build.Path(friend, "FB Mark");
		}
		// The three friend slots already exist when PUIBattleZoneFb is added on their parent.
		Build.Add<PUIBattleZoneFb>(zone, "Animation/FB");
		Build.Path(zone, "Animation/ShowCase/Location (Pet)");
		Build.Path(zone, "Animation/ShowCase/Location (Zombie)");
		for (int i = 1; i <= 6; i++)
		{
			// Showcase prefabs with an empty build: a load yields a bare object named after the
			// path's last part, for example Pet-3.
			Build.Prefab("Prefabs/RandomSkill/For BattleZone/Pet-" + i, go => { });
		}
		Build.Prefab("Prefabs/RandomSkill/For BattleZone/Zombie", go => { });
		// The timeline prefabs get their component, filled as Build.Add fills any component, only
		// when they are loaded.
		Build.Prefab("Prefabs/Popup/WorldMap/BattleZone Timeline (Win)", go => Build.Add<PUIBattleZoneWin>(go));
		Build.Prefab("Prefabs/Popup/WorldMap/BattleZone Timeline (Defeat)", go => Build.Add<PUIBattleZoneDefeat>(go));
	}
}
