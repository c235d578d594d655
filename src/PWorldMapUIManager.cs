using UnityEngine;

/// <summary>
/// The world map's popups and HUD badges, placed in the scene; the Intro and Level scenes carry
/// the same popup layer.
/// </summary>
public class PWorldMapUIManager : GSingletonMono<PWorldMapUIManager>
{
	public PHudCount	hudBattleZoneCount;
	public PHudCount	hudLabCount;
	public PHudCount	hudMailCount;
	public PHudCount	hudQuestCount;

	public PUIPopupAppClose	uiPopupAppClose;
	public PUIPopupAppOption	uiPopupAppOption;
	public PUIPopupBattleZone	uiPopupBattleZone;
	public PUIPopupCheckMailBox	uiPopupCheckMailBox;
	public PUIPopupCloudService	uiPopupCloudService;
	public PUIPopupConfirmGetFreeHeart	uiPopupConfirmGetFreeHeart;
	public PUIPopupConfirmItemPurchase	uiPopupConfirmItemPurchase;
	public PUIPopupDailyGift	uiPopupDailyGift;
	public PUIPopupFBConnetCheck	uiPopupFBConnectCheck;
	public PUIPopupFBConnected	uiPopupFBConnected;
	public PUIPopupFBNeedConnection	uiPopupFBNeedConnection;
	public PUIPopupFBShared	uiPopupFBShared;
	public PUIPopupGameNotice	uiPopupGameNotice;
	public PUIPopupHeartShop	uiPopupHeartShop;
	public PUIPopupInputHungryCoupon	uiPopupInputHungryCoupon;
	public PUIPopupItemShop	uiPopupItemShop;
	public PUIPopupLab	uiPopupLab;
	public PUIPopupLabCloverConfirm	uiPopupLabCloverConfirm;
	public PUIPopupLabUnlockConfirm	uiPopupLabUnlockConfirm;
	public PUIPopupLevel	uiPopupLevel;
	public PUIPopupLevelLocked	uiPopupLevelLocked;
	public PUIPopupLevelMaxClear	uiPopupLevelMaxClear;
	public PUIPopupLevelReward	uiPopupLevelReward;
	public PUIPopupMailBox	uiPopupMailBox;
	public PUIPopupMailBoxConfirm	uiPopupMailBoxConfirm;
	public PUIPopupNoResponse	uiPopupNoResponse;
	public PUIPopupNotEnoughBerry	uiPopupNotEnoughBerry;
	public PUIPopupNotEnoughClover	uiPopupNotEnoughClover;
	public PUIPopupNotEnoughTCoin	uiPopupNotEnoughTCoin;
	public PUIPopupNotification	uiPopupNotification;
	public PUIPopupQuest	uiPopupQuest;
	public PUIPopupQuestNotify	uiPopupQuestNotify;
	public PUIPopupRoulette	uiPopupRoulette;
	public PUIPopupRouletteResult	uiPopupRouletteResult;
	public PUIPopupWrongCouponNumber	uiPopupWrongCouponNumber;
	public PUIPopupStrawberryShop	uiPoupStrawberryShop;
	public PUIShowGameNotice	uiShowGameNotice_Cafe;
	public PUIShowGameNotice	uiShowGameNotice_Coupon;
	public PUIShowGameNotice	uiShowGameNotice_Review;

	/// <summary>
	/// The map screen starts with every popup closed.
	/// </summary>
	public void Init()
	{
		uiPopupAppClose.gameObject.SetActive(false);
		uiPopupAppOption.gameObject.SetActive(false);
		uiPopupBattleZone.gameObject.SetActive(false);
		uiPopupCheckMailBox.gameObject.SetActive(false);
		uiPopupCloudService.gameObject.SetActive(false);
		uiPopupConfirmGetFreeHeart.gameObject.SetActive(false);
		uiPopupConfirmItemPurchase.gameObject.SetActive(false);
		uiPopupDailyGift.gameObject.SetActive(false);
		uiPopupFBConnectCheck.gameObject.SetActive(false);
		uiPopupFBConnected.gameObject.SetActive(false);
		uiPopupFBNeedConnection.gameObject.SetActive(false);
		uiPopupFBShared.gameObject.SetActive(false);
		uiPopupGameNotice.gameObject.SetActive(false);
		uiPopupHeartShop.gameObject.SetActive(false);
		uiPopupInputHungryCoupon.gameObject.SetActive(false);
		uiPopupItemShop.gameObject.SetActive(false);
		uiPopupLab.gameObject.SetActive(false);
		uiPopupLabCloverConfirm.gameObject.SetActive(false);
		uiPopupLabUnlockConfirm.gameObject.SetActive(false);
		uiPopupLevel.gameObject.SetActive(false);
		uiPopupLevelLocked.gameObject.SetActive(false);
		uiPopupLevelMaxClear.gameObject.SetActive(false);
		uiPopupLevelReward.gameObject.SetActive(false);
		uiPopupMailBox.gameObject.SetActive(false);
		uiPopupMailBoxConfirm.gameObject.SetActive(false);
		uiPopupNoResponse.gameObject.SetActive(false);
		uiPopupNotEnoughBerry.gameObject.SetActive(false);
		uiPopupNotEnoughClover.gameObject.SetActive(false);
		uiPopupNotEnoughTCoin.gameObject.SetActive(false);
		uiPopupNotification.gameObject.SetActive(false);
		uiPopupQuest.gameObject.SetActive(false);
		uiPopupQuestNotify.gameObject.SetActive(false);
		uiPopupRoulette.gameObject.SetActive(false);
		uiPopupRouletteResult.gameObject.SetActive(false);
		uiPopupWrongCouponNumber.gameObject.SetActive(false);
		uiPoupStrawberryShop.gameObject.SetActive(false);
		uiShowGameNotice_Cafe.gameObject.SetActive(false);
		uiShowGameNotice_Coupon.gameObject.SetActive(false);
		uiShowGameNotice_Review.gameObject.SetActive(false);
	}

	/// <summary>
	/// The trigger's click calls the delegate; a param is bound to its first parameter.
	/// </summary>
	public void SetClickEvent(UIEventTrigger trigger, EventDelegate del, object param = null)
	{
		if (null != param)
		{
			del.parameters[0].value = param;
		}
		trigger.onClick.Clear();
		trigger.onClick.Add(del);
	}
}
