// The mailbox, quest, roulette and daily gift popups: the objects and prefabs their scripts look up.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static partial void RewardPopups(PWorldMapUIManager ui)
	{
		// The wheel's clip ends with the event that PAnimationEvent hands to the popup.
		GameObject wheel = Build.Path(ui.uiPopupRoulette.gameObject, "Animation/Roulette");
		wheel.AddComponent<PAnimationEvent>();
		Build.Add<Animator>(wheel).animationEvent = "OnAnimationEnd";
		// The result's prize text sits in the prize part, which a blank hides.
		ui.uiPopupRouletteResult.lbMsg.transform.parent = ui.uiPopupRouletteResult.goGetItem.transform;

		// The day slots, whose parts PUIPopupDailyGiftNode links by path.
		for (int day = 1; day <= 7; day++)
		{
			GameObject node = Build.Path(ui.uiPopupDailyGift.gameObject, "Animation/Gift List/Day-" + day);
			Build.Add<UILabel>(node, "Sprite (Calendar)/Label (Day)");
			Build.Path(node, "Gift Lock");
			Build.Add<UILabel>(node, "Gift Release/Label (Gift)");
			Build.Path(node, "Gift Release/Location (Item)");
			Build.Add<UIProgressBar>(node, "Gift Release/Progress");
			Build.Add<UILabel>(node, "Gift Release/Label (RemainTime)");
			Build.Add<UIEventTrigger>(node, "Gift Release/Button (GetItem) Free");
			Build.Add<UIEventTrigger>(node, "Gift Release/Button (GetItem) ByClover");
			Build.Add<UILabel>(node, "Gift Release/Button (GetItem) ByClover/Label (Clover Count)");
			Build.Path(node, "Gift Recieved");
		}

		Build.Prefab("Prefabs/Popup/Worldmap/MailBox List", go => Build.Add<PUIPopupMailBoxNode>(go));
		// A quest node shows its progress and buttons inside tmPending and a rewarded quest's text
		// inside tmRecved; the Get button of a finished quest and the pending button of an
		// unfinished one call the node.
		Build.Prefab("Prefabs/Popup/Worldmap/Quest List", go =>
		{
			PUIPopupQuestNode node = go.AddComponent<PUIPopupQuestNode>();
			foreach (string part in new[] { "tmIcon", "progress", "lbCount", "lbCloverCount", "tmBtnGet", "tmBtnPending" })
			{
				FieldInfo f = typeof(PUIPopupQuestNode).GetField(part);
				f.SetValue(node, Build.Add(Build.Path(go, "tmPending/" + part), f.FieldType));
			}
			node.lbRecvedDesc = Build.Add<UILabel>(go, "tmRecved/lbRecvedDesc");
			Build.Add<PUIPopupQuestNode>(go);
			UIButtonMessage get = node.tmBtnGet.gameObject.AddComponent<UIButtonMessage>();
			get.target = go;
			get.functionName = "OnGet";
			UIButtonMessage pending = node.tmBtnPending.gameObject.AddComponent<UIButtonMessage>();
			pending.target = go;
			pending.functionName = "OnPending";
		});
		foreach (string icon in new[] { "Level-Flower", "Level-Reward", "Level-Lock", "Contents-Spin", "Contents-Lab", "Contents-Share", "Contents-BattleZone" })
		{
			Build.Prefab("Prefabs/Quest/" + icon, go => Build.Add<UISprite>(go).spriteName = icon);
		}
	}
}
