// The wallet's part of the scenes: the heart shop's timer, the item shop's two shops and the booster purchase popup.
using UnityEngine;

public static partial class Scenes
{
	static partial void WalletPopups(PWorldMapUIManager ui)
	{
		Build.Add<PUIHeartShopTimer>(ui.uiPopupHeartShop.gameObject, "PUIHeartShopTimer");

		// Each shop lists the six boosters as rows named after their prefabs.
		PUIShopBooster shop = Build.Add<PUIShopBooster>(ui.uiPopupItemShop.gameObject, "PUIShopBooster");
		PUIShopFirst first = Build.Add<PUIShopFirst>(ui.uiPopupItemShop.gameObject, "PUIShopFirst");
		Build.Path(first.gameObject, "Purchase All");
		Build.Add<UIGrid>(first.gameObject, "First Purchase Goods/Scroll View/Grid");
		for (int i = 0; i < 6; i++)
		{
			foreach (GameObject grid in new[] { Build.Path(shop.gameObject, "Scroll View/Grid"), Build.Path(first.gameObject, "First Purchase Goods/Scroll View/Grid") })
			{
				GameObject row = Build.Path(grid, "Booster-" + i);
				Build.Add<UILabel>(row, "Slot/Label (Booter Qty)");
				Build.Add<UILabel>(row, "Button (Add Booster)/Label (Need Berry)");
				Build.Add<UIEventTrigger>(row, "Button (Add Booster)");
			}
		}

		// The booster purchase popup sits closed beside the others; in the Level scene, Play opens it
		// as the board's booster bar would. Its icon goes into the item slot, which shows the stock of
		// that booster.
		PUIPopupBossterPurchase purchase = Build.Add<PUIPopupBossterPurchase>(ui.gameObject, "uiPopupBossterPurchase");
		purchase.tmParent = purchase.uiItemSlot.tmIcon;
		purchase.gameObject.SetActive(false);
	}
}
