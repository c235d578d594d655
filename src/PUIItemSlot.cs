using UnityEngine;

/// <summary>
/// The frame that holds a booster's icon and shows how many of that booster the player has.
/// </summary>
public class PUIItemSlot : PUIBase
{
	public UILabel lbAmount;
	public Transform tmIcon;

	/// <summary>
	/// Shows the amount of the booster whose icon was put last under tmIcon; an icon is a copy of
	/// the booster's prefab and keeps its name, e.g. "Booster-4(Clone)" for Bomb.
	/// </summary>
	public void UpdateAmount()
	{
		string prefab = tmIcon.GetChild(tmIcon.childCount - 1).name.Replace("(Clone)", string.Empty);
		lbAmount.text = string.Format("x{0}", GSingletonMono<PItemManager>.Inst.GetAmount(PItemManager.GetTypeByPrefabName(prefab)));
	}
}
