/*
 * Runs the reward features end to end on the loaded map: the mailbox, quests and their notify
 * popup, the roulette, the daily gift and coupons. Each test drives the game through text commands
 * passed to Do, which click a path and method, wait some seconds or dump a popup as text. It then
 * checks manager state reached through Inst and popups reached through UI. Mails made by one
 * feature are counted through PMailBoxManager.AlertCount, so several tests check that a reward
 * arrived as mail rather than straight in the user's stock.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Item = PItemManager.E_TYPE;
using Mail = PMailBoxManager.E_TYPE;

public class RewardTests : GameTest
{
	/// <summary>
	/// Regex.Escape makes the name match literally, so parentheses as in "MailBox List(Clone)" are
	/// not read as a group; two mail rows in a dump give 2.
	/// </summary>
	static int Count(string screen, string name)
	{
		return Regex.Matches(screen, Regex.Escape(name)).Count;
	}

	[Fact]
	public void MailboxListsMailsAndGetAppliesThem()
	{
		Load("Map");
		PMailBoxManager mail = Inst<PMailBoxManager>();
		PUserManager user = Inst<PUserManager>();
		Do("click HUD/PHudMail");
		// Before any mail is added, the empty message is the state the end of the test expects to
		// return to.
		Assert.True(UI.uiPopupMailBox.tmEmptyMessage.activeSelf);
		Do("click uiPopupMailBox OnClose");

		mail.Add(Mail.E_QUEST, Item.Clover, 3);
		mail.Add(Mail.E_REWARD_LV, Item.Heart, 1, 4);
		mail.Add(Mail.E_ROULETTE, Item.Bomb, 2);
		// The HUD count is read only after a short wait, so the test expects it to lag behind Add
		// rather than update in the same call.
		Do("wait 0.1");
		Assert.Equal("3", UI.hudMailCount.lbCount.text);
		Do("click HUD/PHudMail");
		string screen = Do("show uiPopupMailBox");
		Assert.Contains("lbDesc \"Quest reward\"", screen);
		Assert.Contains("lbDesc \"Reward for level 4\"", screen);
		Assert.Contains("[Booster-4]", screen);

		int clover = user.Clover, heart = user.Heart, bomb = Inst<PItemManager>().GetAmount(Item.Bomb);
		// OnGet on the first cloned row claims the quest mail (clover +3) and opens a confirm
		// popup, which must be closed before the list shows the two mails left.
		Do("click \"MailBox List(Clone)\" OnGet");
		Assert.Equal(clover + 3, user.Clover);
		Do("click uiPopupMailBoxConfirm OnClose");
		Assert.Equal(2, Count(Do("show uiPopupMailBox"), "MailBox List"));

		// OnGetAll applies the heart and bomb mails together, after which no alert is left and the
		// empty message returns.
		Do("click uiPopupMailBox OnGetAll");
		Assert.Equal(heart + 1, user.Heart);
		Assert.Equal(bomb + 2, Inst<PItemManager>().GetAmount(Item.Bomb));
		Assert.Equal(0, mail.AlertCount());
		Assert.True(UI.uiPopupMailBox.tmEmptyMessage.activeSelf);
		Do("wait 0.1");
		Assert.False(UI.hudMailCount.gameObject.activeSelf);
	}

	[Fact]
	public void QuestGetMailsCloversAndMovesItToTheDoneList()
	{
		Load("Map");
		PQuestManager quest = Inst<PQuestManager>();
		// One Contents/Spin count fills quest 1 to "1/1" while another quest stays at "0/1"; the
		// lab quest must not be listed yet at this stage.
		quest.AddCount("Contents", "Spin");
		Do("wait 0.1");
		Assert.Equal("1", UI.hudQuestCount.lbCount.text);
		Do("click HUD/PHudQuest");
		string screen = Do("show uiPopupQuest");
		Assert.Contains("\"Spin the roulette once\"", screen);
		Assert.Contains("lbCount \"1/1\"", screen);
		Assert.Contains("lbCount \"0/1\"", screen);
		Assert.DoesNotContain("Receive 1 item from the lab", screen);
		Do("click tmBtnPending");
		Assert.False(UI.uiPopupQuest.gameObject.activeSelf);

		Do("click HUD/PHudQuest");
		// Getting the reward marks quest 1 rewarded and mails clovers as mailbox entry 1; the
		// quest leaves the open list, leaving one row, and appears in the complete grid.
		Do("click tmBtnGet");
		Assert.True(quest.Get(1).isRewarded);
		Assert.Equal(Item.Clover, Inst<PMailBoxManager>().dic[1].itemType);
		Assert.True(UI.uiPopupCheckMailBox.gameObject.activeSelf);
		Assert.Equal(1, Count(Do("show uiPopupQuest"), "Quest List"));
		Do("click uiPopupQuest OnCompleteList");
		Assert.Contains("lbRecvedDesc \"Spin the roulette once\"", Do("show uiPopupQuest/gridComplete"));
		Do("wait 0.1");
		Assert.False(UI.hudQuestCount.gameObject.activeSelf);
	}

	[Fact]
	public void NewQuestsAtALevelOpenTheNotifyWhoseYesOpensTheList()
	{
		Load("Map");
		// Loading the map already opens the notify popup, so it is dismissed first to see it
		// reopen for the next stage.
		Assert.True(UI.uiPopupQuestNotify.gameObject.activeSelf);
		Do("click uiPopupQuestNotify OnNo");
		Do("wait 0.1");
		Assert.False(UI.uiPopupQuestNotify.gameObject.activeSelf);

		// Stage 2 shows quest 2.
		Inst<PWorldMapManager>().nowStageIndex = 1;
		// The wait lets the stage change be noticed before OnYes is clicked.
		Do("wait 0.1");
		Do("click uiPopupQuestNotify OnYes");
		Assert.Contains("Receive 1 item from the lab", Do("show uiPopupQuest"));
	}

	[Fact]
	public void QuestCountsOnlyItsCategoryAndKeyUntilRewarded()
	{
		Load("Map");
		PQuestManager quest = Inst<PQuestManager>();
		// Only Level/Flower matches quest 0, so its count becomes 2; Contents/Flower and
		// Level/Lock leave quests 0 and 1 at 0, and the one finished quest gives a badge of 1.
		quest.AddCount("Level", "Flower", 2);
		quest.AddCount("Contents", "Flower");
		quest.AddCount("Level", "Lock");
		Assert.Equal(2, quest.Get(0).count);
		Assert.Equal(0, quest.Get(1).count);
		// Quest 6 counts level flowers too, from level 6 on.
		Assert.Equal(0, quest.Get(6).count);
		Assert.Equal(1, quest.GetBadgeCount());

		// Once rewarded, a quest ignores further counts: another Level/Flower leaves it at 2 and
		// the badge drops to 0.
		quest.Get(0).isRewarded = true;
		quest.AddCount("Level", "Flower");
		Assert.Equal(2, quest.Get(0).count);
		Assert.Equal(0, quest.GetBadgeCount());

		// Kept across a restart, with the level already announced.
		quest.changed = true;
		quest.Save(false);
		quest.Load(false);
		Assert.True(quest.Get(0).isRewarded);
		Assert.Equal(2, quest.Get(0).count);
		// After the reload, CheckNewQuest finding 0 shows the current level counts as already
		// announced.
		Assert.Equal(0, quest.CheckNewQuest());
	}

	[Fact]
	public void RouletteSpinsForACloverOrAnAdAndMailsThePrize()
	{
		Load("Map");
		PUserManager user = Inst<PUserManager>();
		PMailBoxManager mail = Inst<PMailBoxManager>();
		Do("click HUD/PHudRoulette");
		// With no clover, spinning must open the not-enough popup and never reach the result.
		user.Clover = 0;
		Do("click uiPopupRoulette OnSpin");
		Assert.True(UI.uiPopupNotEnoughClover.gameObject.activeSelf);
		Assert.False(UI.uiPopupRouletteResult.gameObject.activeSelf);

		// The free spin follows an ad request; OnClose during the spin must not close the popup,
		// and the result appears only after the two-second wait, counting one spin for quest 1.
		Inst<GAdmobManager>().RequestAds();
		UI.uiPopupRoulette.OnFreeSpin();
		UI.uiPopupRoulette.OnClose();
		Assert.True(UI.uiPopupRoulette.gameObject.activeSelf);
		Do("wait 2");
		Assert.True(UI.uiPopupRouletteResult.gameObject.activeSelf);
		Assert.Equal(1, Inst<PQuestManager>().Get(1).count);

		// Prizes are mailed and blanks are not, until both came up.
		bool prize = false, blank = false;
		// Each paid spin costs exactly one clover (1 to 0); a prize shows goGetItem and lbMsg and
		// adds one mail, a blank adds none. The loop stops once both outcomes were seen, within at
		// most 100 spins.
		for (int i = 0; i < 100 && !(prize && blank); i++)
		{
			Do("click uiPopupRouletteResult OnClose");
			int mails = mail.AlertCount();
			user.Clover = 1;
			Do("click uiPopupRoulette OnSpin");
			Assert.Equal(0, user.Clover);
			bool won = UI.uiPopupRouletteResult.goGetItem.activeSelf;
			Assert.Equal(won, Do("show uiPopupRouletteResult").Contains("lbMsg"));
			Assert.Equal(won ? mails + 1 : mails, mail.AlertCount());
			prize |= won;
			blank |= !won;
		}
		Assert.True(prize && blank);
		Do("click uiPopupRouletteResult OnClose");
		Do("click uiPopupRoulette OnClose");
		Assert.False(UI.uiPopupRoulette.gameObject.activeSelf);
	}

	[Fact]
	public void DailyGiftSlotIsSkippedWithCloversAndClaimedIntoTheMailbox()
	{
		Load("Map");
		PUserManager user = Inst<PUserManager>();
		Do("click HUD/PHudDailyGift");
		Assert.Single(user.listDailyGiftStatus);
		// The path is quoted because its names contain spaces.
		string clover = "\"Day-1/Gift Release/Button (GetItem) ByClover\"";
		Assert.Contains("Button (GetItem) ByClover", Do("show Day-1"));
		Assert.True(GameObject.Find("Day-2/Gift Lock").activeSelf);

		// With 0 clovers the skip opens the not-enough popup; with 10 some are spent, and the free
		// button then mails the gift and marks the slot received.
		user.Clover = 0;
		Do("click " + clover);
		Assert.True(UI.uiPopupNotEnoughClover.gameObject.activeSelf);
		user.Clover = 10;
		Do("click " + clover);
		Assert.True(user.Clover < 10);
		Do("click \"Day-1/Gift Release/Button (GetItem) Free\"");
		Assert.Equal(1, Inst<PMailBoxManager>().AlertCount());
		Assert.NotNull(GameObject.Find("Day-1/Gift Recieved"));

		// Opened again the same day: no new slot, and the claimed one still shows received.
		Do("click uiPopupDailyGift OnClose");
		Do("click HUD/PHudDailyGift");
		Assert.Single(user.listDailyGiftStatus);
		Assert.NotNull(GameObject.Find("Day-1/Gift Recieved"));

		// A slot timed out once, then given a running timer (as by a cloud load), swaps its
		// buttons again when that timer ends.
		Do("click uiPopupDailyGift OnClose");
		// Moving the stamp back a day makes the next open add the day-2 slot.
		user.StrDailyGift = DateTime.Now.AddDays(-1).ToString();
		Do("click HUD/PHudDailyGift");
		PDailyGiftStatus day2 = user.listDailyGiftStatus[1];
		day2.expireTime = PRemainTime.After(-60);
		Do("wait 0.1");
		Do("click uiPopupDailyGift OnClose");
		day2.expireTime = PRemainTime.After(3600);
		Do("click HUD/PHudDailyGift");
		Assert.Null(GameObject.Find("Day-2/Gift Release/Button (GetItem) Free"));
		day2.expireTime = PRemainTime.After(-60);
		Do("wait 0.1");
		Assert.NotNull(GameObject.Find("Day-2/Gift Release/Button (GetItem) Free"));
		Assert.Null(GameObject.Find("Day-2/Gift Release/Button (GetItem) ByClover"));
	}

	[Fact]
	public void DailyGiftComesOncePerFullDayInASevenDayCycle()
	{
		Load("Map");
		PUserManager user = Inst<PUserManager>();
		PUIPopupDailyGift gift = UI.uiPopupDailyGift;
		// The first check returns true and records the time, so the second is false; a stamp 23
		// hours old is still false and one 25 hours old is true.
		Assert.True(gift.IsDailyReward());
		Assert.False(gift.IsDailyReward());
		user.StrDailyGift = DateTime.Now.AddHours(-23).ToString();
		Assert.False(gift.IsDailyReward());
		user.StrDailyGift = DateTime.Now.AddHours(-25).ToString();
		Assert.True(gift.IsDailyReward());

		// Each pass adds one slot cycling through 1 to 7: day 7 gives 7, day 8 gives (8-1)%7+1 = 1
		// and day 15 gives 1 again.
		for (int day = 1; day <= 15; day++)
		{
			user.StrDailyGift = DateTime.Now.AddDays(-1).ToString();
			Do("click HUD/PHudDailyGift");
			Do("click uiPopupDailyGift OnClose");
			Assert.Equal((day - 1) % 7 + 1, user.listDailyGiftStatus.Count);
		}
	}

	[Fact]
	public void CouponMailsTheRewardSetOfAKnownCode()
	{
		Load("Map");
		// The options popup is switched on directly. WELCOME must yield two mails, and an unknown
		// code must show the invalid message without adding any.
		UI.uiPopupAppOption.gameObject.SetActive(true);
		Do("click uiPopupAppOption OnClickHungryCoupon");
		Do("click uiPopupInputHungryCoupon/uiInput set_value WELCOME");
		Do("click uiPopupInputHungryCoupon OnClickOK");
		Assert.Equal(2, Inst<PMailBoxManager>().AlertCount());
		Assert.True(UI.uiPopupCheckMailBox.gameObject.activeSelf);
		Assert.False(UI.uiPopupInputHungryCoupon.gameObject.activeSelf);

		Do("click uiPopupAppOption OnClickHungryCoupon");
		Do("click uiPopupInputHungryCoupon/uiInput set_value NOPE");
		Do("click uiPopupInputHungryCoupon OnClickOK");
		Assert.True(UI.uiPopupWrongCouponNumber.gameObject.activeSelf);
		Assert.Equal("Invalid coupon code.", UI.uiPopupWrongCouponNumber.uiLableMsg.text);
		Assert.Equal(2, Inst<PMailBoxManager>().AlertCount());
	}
}
