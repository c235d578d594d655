using UnityEngine;

/// <summary>
/// The in-game popups and HUD of the Level scene, placed in the scene.
/// </summary>
public class PUIManager : GSingletonMono<PUIManager>
{
	public PUIPopupLevelFail				uiPopupLevelFail;
	public PUIPopupLevelClear				uiPopupLevelClear;
	public PUIPopupOutOfMoves				uiPopupOutOfMoves;
	public PUIPopupZombieDie				uiPopupZombieDie;
	public PUIPopupZombieDieGift			uiPopupZombieDieGift;
	public PUIPopupMission					uiPopupMission;
	public PUIPopupOption					uiPopupOption;
	public PUIPopupNoResponse				uiPopupNoResponse;
	public PUIPopupPackagePurchase			uiPopupPackagePurchase;
	public PUIPopupNotEnoughBerryForShop	uiPopupNotEnoughBerryForShop;
	public PUIPopupConfirmItemPurchase		uiPopupConfirmItemPurchase;
	public PHudMission						hudMission;

	/// <summary>
	/// Opens the mission intro of the loaded stage.
	/// </summary>
	public void Init()
	{
		uiPopupMission.Create();
	}
}
