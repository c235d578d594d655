/*
 * Checks the player's currencies as the map HUD and the shops show and change them. These are
 * hearts and their recharge timer, berries, clovers and TapJoy coins, the heart, berry, item and
 * booster shops, and ad rewards. Each test loads the Map scene and sets counts on PUserManager
 * directly. It then clicks HUD and popup handlers by full scene path with Click and checks counts,
 * label text and popup visibility. The Label and Open helpers read a UILabel's text and whether a
 * popup's object is active.
 */
using System;
using UnityEngine;
using Xunit;

public class WalletTests : GameTest
{
	const string HUD = "UI Root (2D)/HUD/";
	const string POP = "UI Root (2D)/Popups/";

	static PUserManager User { get { return Inst<PUserManager>(); } }

	static string Label(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	static void Click(string path, string method)
	{
		// Quotes the path, since scene paths contain spaces, and appends the handler name after
		// it.
		Do("click \"" + path + "\" " + method);
	}

	static bool Open(Component popup)
	{
		return popup.gameObject.activeSelf;
	}

	[Fact]
	public void HeartHudShowsCountAndTimeAndAHeartComesEvery1800Seconds()
	{
		Load("Map");
		User.Heart = 4;
		Do("wait 60");
		Assert.Equal("[b]4[/b]", Label(HUD + "PHudHeart/lbCount"));
		// One heart takes 1800 s; after 60 s the label shows 1740 s, that is 29:00.
		Assert.Equal("29:00", Label(HUD + "PHudHeart/lbChargeTime"));

		Do("wait 1740");
		Assert.Equal("[b]5[/b]", Label(HUD + "PHudHeart/lbCount"));
		// After 60 + 1740 = 1800 s the fifth heart arrives and the time label empties.
		Assert.Equal("", Label(HUD + "PHudHeart/lbChargeTime"));

		Click(HUD + "PHudHeart", "OnShop");
		Assert.True(Open(UI.uiPopupHeartShop));
	}

	[Fact]
	public void HeartsAboveTheMaximumDoNotRechargeAndShowNoTime()
	{
		Load("Map");
		User.Heart = PConfig.HEART_MAX + 3;
		Do("wait 1800");
		Assert.Equal(PConfig.HEART_MAX + 3, User.Heart);
		// Above HEART_MAX no timer runs: the expiry is 0 s and its text is empty.
		Assert.Equal(0, User.HeartExpireSec);
		Assert.Equal("", User.HeartExpiredTime);

		// Below the maximum the timer counts down from 30:00; the shop's hearts fill a third per 600 s.
		User.Heart = 0;
		Do("wait 700");
		// 1800 − 700 = 1100 s, shown as 18:20.
		Assert.Equal("18:20", User.HeartExpiredTime);
		UI.uiPopupHeartShop.gameObject.SetActive(true);
		Do("wait 1");
		Assert.Equal("Next heart at 18:19", UI.uiPopupHeartShop.lbChargeTime.text);
		PUIHeartShopTimer timer = UI.uiPopupHeartShop.GetComponentInChildren<PUIHeartShopTimer>();
		// After 701 s one of the three heart sprites is lit and two stay grey.
		Assert.Equal(new[] { "Heart-Small", "Heart-Small-(Grey)", "Heart-Small-(Grey)" }, Array.ConvertAll(timer.spr, s => s.spriteName));
	}

	[Fact]
	public void HeartShopOpensByItselfAfterAFailedStageWithNoHearts()
	{
		// Both flags are set before Load, so the shop opens while the map loads.
		User.StageFailed = true;
		User.Heart = 0;
		Load("Map");
		Assert.True(Open(UI.uiPopupHeartShop));
	}

	[Fact]
	public void BerryCloverAndTCoinHudsFollowTheWallet()
	{
		Load("Map");
		User.Berry = 1234;
		User.Clover = 7;
		Inst<GTapJoyManager>().currencyBalance = 2500;
		Do("wait 1");
		Assert.Equal("[b]1,234[/b]", Label(HUD + "PHudStrawberry/lbCount"));
		Assert.Equal("[b]7[/b]", Label(HUD + "PHudClover/lbCount"));
		Assert.Equal("[b]2,500[/b]", Label(HUD + "PHudTCoin/lbCount"));

		Click(HUD + "PHudStrawberry", "OnShop");
		Assert.True(Open(UI.uiPoupStrawberryShop));
		Click(HUD + "PHudTCoin", "OnClickTapjoyAd");
		Assert.Contains("GTapJoyManager:ShowPlacement(OfferWall) error=True", log);
	}

	[Fact]
	public void HeartShopSellsEightHeartsForFiftyBerries()
	{
		Load("Map");
		User.Berry = 60;
		User.Heart = 0;
		Click(HUD + "PHudHeart", "OnShop");
		Click(POP + "uiPopupHeartShop", "OnBuy");
		Assert.Equal(10, User.Berry);
		// Fifty of the 60 berries buy 8 hearts, leaving 10.
		Assert.Equal(8, User.Heart);
		Assert.False(Open(UI.uiPopupHeartShop));
	}

	[Fact]
	public void HeartShopAdGivesOneHeartAndTheConfirmRunsTheCallback()
	{
		Load("Map");
		Inst<GAdmobManager>().RequestAds();
		bool called = false;
		UI.uiPopupHeartShop.gameObject.SetActive(true);
		// Init stores a callback that runs only when the free-heart confirm popup is closed.
		UI.uiPopupHeartShop.Init(() => called = true);
		Click(POP + "uiPopupHeartShop", "OnAd");
		Assert.Equal(PConfig.START_HEART + 1, User.Heart);
		Assert.False(Open(UI.uiPopupHeartShop));
		Click(POP + "uiPopupConfirmGetFreeHeart", "OnClose");
		Assert.True(called);
		Assert.False(Open(UI.uiPopupConfirmGetFreeHeart));
	}

	[Fact]
	public void AdsOfflineOrNotReadyOpenTheNoResponsePopup()
	{
		Load("Map");
		UI.uiPopupHeartShop.gameObject.SetActive(true);
		Click(POP + "uiPopupHeartShop", "OnAd");
		// Without RequestAds there is no ad, so the no-response popup opens.
		Assert.True(Open(UI.uiPopupNoResponse));
		UI.uiPopupNoResponse.OnClose();

		Inst<GAdmobManager>().RequestAds();
		// With ads requested but no network, the free berry ad is still refused.
		Application.internetReachability = NetworkReachability.NotReachable;
		Click(HUD + "PHudStrawberry", "OnShop");
		Click(POP + "uiPoupStrawberryShop", "OnFree");
		Assert.True(Open(UI.uiPopupNoResponse));
		Assert.Equal(PConfig.START_HEART, User.Heart);
		// Neither refusal changes the heart or berry count.
		Assert.Equal(PConfig.START_BERRY, User.Berry);
	}

	[Fact]
	public void BerryShopShowsPricesSellsUnpaidForNothingAndGivesBerriesForAdsAndTCoins()
	{
		Load("Map");
		Inst<GAdmobManager>().RequestAds();
		Click(HUD + "PHudStrawberry", "OnShop");
		const string SHOP = POP + "uiPoupStrawberryShop";
		Assert.Equal("$0.99", Label(SHOP + "/lbPrice10"));
		Assert.Equal("$9.99", Label(SHOP + "/lbPrice120"));

		Click(SHOP, "OnBuy120");
		Assert.Equal(PConfig.START_BERRY, User.Berry);
		// The 120-berry product is not paid for here, so no berries are added and no confirm popup
		// opens.
		Assert.False(Open(UI.uiPopupConfirmItemPurchase));

		Click(SHOP, "OnFree");
		// The free ad adds 3 berries and opens the confirm popup.
		Assert.Equal(PConfig.START_BERRY + 3, User.Berry);
		Assert.True(Open(UI.uiPopupConfirmItemPurchase));

		// Two offers from the offer wall earn 1000 coins.
		Inst<GTapJoyManager>().AddPlacement("OfferWall");
		Click(HUD + "PHudTCoin", "OnClickTapjoyAd");
		Click(HUD + "PHudTCoin", "OnClickTapjoyAd");
		Click(SHOP, "OnTapjoyBuy30");
		Assert.Equal(PConfig.START_BERRY + 33, User.Berry);
		// The 30-berry offer adds 30 berries, taking the total to START_BERRY + 33, and leaves 230
		// coins.
		Assert.Equal(230, Inst<GTapJoyManager>().currencyBalance);
		Click(SHOP, "OnTapjoyBuy10");
		// At 230 coins the 10-berry offer is refused, and the popup shows the balance.
		Assert.Equal("You have 230 coins.", UI.uiPopupNotEnoughTCoin.lbTCoin.text);
		Assert.Equal(PConfig.START_BERRY + 33, User.Berry);

		Click(SHOP, "OnClose");
		Assert.Contains(log, line => line.StartsWith("GTapJoyManager:ShowPlacement(CloseBerryShop)"));
	}

	[Fact]
	public void ItemShopSellsBoostersAndEachFirstPurchaseOnce()
	{
		Load("Map");
		User.Berry = 100;
		Click(HUD + "PHudShop", "OnClick");
		Click("PUIShopBooster/Scroll View/Grid/Booster-4/Button (Add Booster)", "OnClick");
		// Booster-4 costs 8 of the 100 berries and adds one bomb.
		Assert.Equal(92, User.Berry);
		Assert.Equal(1, Inst<PItemManager>().GetAmount(PItemManager.E_TYPE.Bomb));
		Assert.True(Open(UI.uiPopupConfirmItemPurchase));

		string goods = POP + "uiPopupItemShop/PUIShopFirst/First Purchase Goods/Scroll View/Grid/Booster-";
		// Purchase All stays hidden while any first-purchase good remains. Each good's node is
		// removed once it is bought.
		for (int i = 0; i < 6; i++)
		{
			Assert.Null(GameObject.Find(POP + "uiPopupItemShop/PUIShopFirst/Purchase All"));
			Click(goods + i + "/Button (Add Booster)", "OnClick");
			Assert.Null(GameObject.Find(goods + i));
		}
		// The six first-purchase goods cost 19 berries in total, and one of them adds a second
		// bomb.
		Assert.Equal(92 - 19, User.Berry);
		Assert.Equal(2, Inst<PItemManager>().GetAmount(PItemManager.E_TYPE.Bomb));
		Assert.NotNull(GameObject.Find(POP + "uiPopupItemShop/PUIShopFirst/Purchase All"));
		Assert.True(Inst<PShopManager>().isAlreadyBuyFirst(5));
	}

	[Fact]
	public void BoosterPurchaseShowsTheBoosterAndBuysIt()
	{
		Load("Map");
		Click("Theme1/Stage-1", "OnClickStage");
		Click(POP + "uiPopupLevel", "OnGo");
		Inst<PItemManager>().Add(PItemManager.E_TYPE.PetDelete, 2);
		Do("click Play Booster 0");
		PUIPopupBossterPurchase popup = UI.transform.Find("uiPopupBossterPurchase").GetComponent<PUIPopupBossterPurchase>();
		// Booster slot 0 shows the two PetDelete items just added.
		Assert.Equal("x2", popup.uiItemSlot.lbAmount.text);
		Do("click Play Booster 5");
		Assert.Equal("x0", popup.uiItemSlot.lbAmount.text);
		Assert.Equal("1", popup.uiLabelQty.text);
		Assert.Equal("Clears every block of one color", popup.uiLabelDesc.text);
		// Slot 5 is the Unicorn booster: none owned, one per purchase, priced at 12 berries.
		Assert.Equal("12", popup.uiLabelPrice.text);

		Click(POP + "uiPopupBossterPurchase", "OnClickBuy");
		Assert.Equal(PConfig.START_BERRY - 12, User.Berry);
		Assert.Equal(1, Inst<PItemManager>().GetAmount(PItemManager.E_TYPE.Unicorn));
		Assert.Equal("x1", popup.uiItemSlot.lbAmount.text);
		Assert.False(Open(popup));
	}

	[Fact]
	public void TooFewBerriesOpenTheNotEnoughPopupAndSpendNothing()
	{
		Load("Map");
		User.Berry = 2;
		UI.uiPopupHeartShop.gameObject.SetActive(true);
		Click(POP + "uiPopupHeartShop", "OnBuy");
		Assert.True(Open(UI.uiPopupNotEnoughBerry));
		// A refused heart buy closes the heart shop and opens the not-enough popup in its place.
		Assert.False(Open(UI.uiPopupHeartShop));
		Click(POP + "uiPopupNotEnoughBerry", "OnClick");

		Click(HUD + "PHudShop", "OnClick");
		Click("PUIShopBooster/Scroll View/Grid/Booster-2/Button (Add Booster)", "OnClick");
		Assert.True(Open(UI.uiPopupNotEnoughBerry));
		Click(POP + "uiPopupNotEnoughBerry", "OnClick");
		Click("PUIShopFirst/First Purchase Goods/Scroll View/Grid/Booster-3/Button (Add Booster)", "OnClick");
		Assert.True(Open(UI.uiPopupNotEnoughBerry));
		// A refused first purchase is not marked as bought, so it can still be offered.
		Assert.False(Inst<PShopManager>().isAlreadyBuyFirst(3));
		Click(POP + "uiPopupNotEnoughBerry", "OnClick");

		PUIPopupBossterPurchase popup = UI.transform.Find("uiPopupBossterPurchase").GetComponent<PUIPopupBossterPurchase>();
		popup.gameObject.SetActive(true);
		// The popup is driven directly, with MoveInc as its type, instead of being opened through
		// a click.
		popup.type = PItemManager.E_TYPE.MoveInc;
		popup.OnClickBuy();
		Assert.True(Open(UI.uiPopupNotEnoughBerry));
		Assert.False(Open(popup));
		Assert.Equal(2, User.Berry);
		// The refused buy spends no berries and adds no MoveInc.
		Assert.Equal(0, Inst<PItemManager>().GetAmount(PItemManager.E_TYPE.MoveInc));
	}

	[Fact]
	public void DebugPanelAddsTwentyHeartsAndFiftyBerries()
	{
		Load("Map");
		Click(HUD + "TestEditLevel", "OnClickHeart");
		Click(HUD + "TestEditLevel", "OnClickBerry");
		Assert.Equal(PConfig.START_HEART + 20, User.Heart);
		Assert.Equal(PConfig.START_BERRY + 50, User.Berry);
	}
}
