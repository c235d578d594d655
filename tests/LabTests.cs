/*
 * Tests of the lab and the battle zone, driven through the Map scene and host commands. They cover
 * the HUDs opening at levels 4 and 21, unlocking lab slots with berries and finishing them early
 * with clovers, and lab timers turning slots finished or failed. They also cover battle activity,
 * Facebook invites and win chance. Draw swaps UnityEngine.Random's generator for one whose draws
 * are a fixed fraction, so chance outcomes are chosen. The explicit Dispose puts a fresh
 * System.Random back before the base cleanup, so no later test inherits it.
 */
using System;
using UnityEngine;
using Xunit;

public class LabTests : GameTest, IDisposable
{
	// Every draw is the given fraction of its range: 0 gives a win or a failed item, 0.99 neither.
	class FixedRandom : System.Random
	{
		public double value;
		/// <summary>
		/// A derived System.Random takes NextDouble and Next over a range from Sample, so those
		/// draws come out as value times their range.
		/// </summary>
		protected override double Sample() { return value; }
	}

	void IDisposable.Dispose()
	{
		UnityEngine.Random.generator = new System.Random();
		Dispose();
	}

	static void Draw(double value) => UnityEngine.Random.generator = new FixedRandom { value = value };

	static string Text(string path) => GameObject.Find(path).GetComponent<UILabel>().text;
	/// <summary>
	/// Shown is true when GameObject.Find gives an object at the path.
	/// </summary>
	static bool Shown(string path) => null != GameObject.Find(path);

	/// <summary>
	/// Path into the first lab item's pending view; the progress bar, time label and GetNow button
	/// hang under it.
	/// </summary>
	const string PENDING = "LabItem-1/Release/Laboratory (Pending)/";
	static PLabManager Lab { get { return Inst<PLabManager>(); } }
	static PBattleZoneManager Zone { get { return Inst<PBattleZoneManager>(); } }

	[Fact]
	public void LabHudOpensAtLevel4WithANoticeOnce()
	{
		Load("Map");
		Assert.False(Inst<PHudLab>().sub.activeSelf);

		// Reaching level 4 opens the lab HUD and its notice, whose Yes opens the lab and closes
		// the notice.
		PlayTo(4);
		Assert.True(Inst<PHudLab>().sub.activeSelf);
		Assert.Equal("The lab is open. Take a look around!", UI.uiPopupNotification.lbMsg.text);
		Do("click Popups/uiPopupNotification OnYes");
		Assert.True(UI.uiPopupLab.gameObject.activeSelf);
		Assert.False(UI.uiPopupNotification.gameObject.activeSelf);

		Do("click Popups/uiPopupLab OnClose");
		Do("wait 1");
		// After the lab closes and a second passes, the opening notice does not come again.
		Assert.False(UI.uiPopupNotification.gameObject.activeSelf);
	}

	[Fact]
	public void FinishedSlotRaisesBadgeAndCheckOutNotice()
	{
		Load("Map");
		Lab.isOpenPopup = true;
		PlayTo(4);
		// A draw of 0.99 gives no failure, so the due slot finishes; remain 0 makes it due on the
		// next frame.
		Draw(0.99);
		Lab.SetStatus(0, PLabStatus.E_TYPE.PENDING);
		Lab.Get(0).remain = 0;
		Do("wait 0.1");
		// One finished slot gives a badge of 1 and the check-out notice.
		Assert.Equal("1", UI.hudLabCount.lbCount.text);
		Assert.Equal("A new lab item is ready. Check it out!", UI.uiPopupNotification.lbMsg.text);

		// Closing does not open the lab; Yes on the next one does.
		Do("click Popups/uiPopupNotification OnClose");
		Assert.False(UI.uiPopupLab.gameObject.activeSelf);
		Lab.SetStatus(1, PLabStatus.E_TYPE.PENDING);
		Lab.Get(1).remain = 0;
		Do("wait 0.1");
		Do("click Popups/uiPopupNotification OnYes");
		Assert.True(UI.uiPopupLab.gameObject.activeSelf);
		// Both finished slots now count on the badge.
		Assert.Equal("2", UI.hudLabCount.lbCount.text);
	}

	[Fact]
	public void SlotUnlocksForBerriesAfterConfirm()
	{
		Load("Map");
		UI.uiPopupLab.gameObject.SetActive(true);
		// The test keys grant nothing outside a debug build.
		Input.Press(KeyCode.Alpha1);
		// The wait runs a frame so that the pressed key is read.
		Do("wait 0.1");
		Assert.Equal(PConfig.START_BERRY, Inst<PUserManager>().Berry);
		Do("click \"LabItem-1/Lock/Button (LabRelease)\"");
		// No keeps the slot locked and spends nothing.
		Do("click Popups/uiPopupLabUnlockConfirm OnNo");
		Assert.True(Lab.Get(0).isLock());

		Do("click \"LabItem-1/Lock/Button (LabRelease)\"");
		Do("click Popups/uiPopupLabUnlockConfirm OnYes");
		Assert.Equal(PLabStatus.E_TYPE.PENDING, Lab.Get(0).type);
		// Yes sets the slot pending and takes LAB_UNLOCK_BERRY from the starting berries.
		Assert.Equal(PConfig.START_BERRY - PConfig.LAB_UNLOCK_BERRY, Inst<PUserManager>().Berry);

		// The berries left fall short of the second slot, so the not-enough popup opens and the
		// slot stays locked.
		Do("click \"LabItem-2/Lock/Button (LabRelease)\"");
		Do("click Popups/uiPopupLabUnlockConfirm OnYes");
		Assert.True(UI.uiPopupNotEnoughBerry.gameObject.activeSelf);
		Assert.True(Lab.Get(1).isLock());
	}

	[Fact]
	public void PendingSlotShowsTimeAndFinishesNowForClovers()
	{
		Load("Map");
		Lab.SetStatus(0, PLabStatus.E_TYPE.PENDING);
		UI.uiPopupLab.gameObject.SetActive(true);
		Do("wait 60");
		// Slot 0 runs 300 s: after 60 s the label reads 04:00 for the 240 s left, and the bar
		// shows 60/300 = 0.2.
		Assert.Equal("04:00", Text(PENDING + "Progress/Label (Time)"));
		Assert.Equal(0.2f, GameObject.Find(PENDING + "Progress").GetComponent<UIProgressBar>().value, 2);

		Do("click \"" + PENDING + "Button (GetNow)\"");
		Assert.Equal("Use clovers to get Helicopter now?", UI.uiPopupLabCloverConfirm.lbMsg.text);
		Do("click Popups/uiPopupLabCloverConfirm OnYes");
		Assert.Equal(PLabStatus.E_TYPE.FINISH, Lab.Get(0).type);
		// Finishing now costs one clover.
		Assert.Equal(PConfig.START_CLOVER - 1, Inst<PUserManager>().Clover);

		Inst<PUserManager>().Clover = 0;
		Lab.SetStatus(0, PLabStatus.E_TYPE.PENDING);
		Do("wait 0.1");
		Do("click \"" + PENDING + "Button (GetNow)\"");
		Do("click Popups/uiPopupLabCloverConfirm OnYes");
		// With no clovers the same steps open the not-enough popup and leave the slot pending.
		Assert.True(UI.uiPopupNotEnoughClover.gameObject.activeSelf);
		Assert.Equal(PLabStatus.E_TYPE.PENDING, Lab.Get(0).type);
	}

	[Fact]
	public void ReceiveMailsTheItemAndRetryRestarts()
	{
		Load("Map");
		Lab.SetStatus(2, PLabStatus.E_TYPE.FINISH);
		Lab.SetStatus(3, PLabStatus.E_TYPE.FAIL);
		UI.uiPopupLab.gameObject.SetActive(true);
		// LabItem-3 is slot index 2; receiving mails two MoveInc as a lab reward and starts that
		// slot again at 15 min.
		Do("click \"LabItem-3/Release/Laboratory (Finish)/Button (Recieve)\"");
		PMail mail = Assert.Single(Inst<PMailBoxManager>().dic.Values);
		Assert.Equal(PMailBoxManager.E_TYPE.E_LAB, mail.rewardType);
		Assert.Equal(PItemManager.E_TYPE.MoveInc, mail.itemType);
		Assert.Equal(2, mail.count);
		Assert.True(UI.uiPopupCheckMailBox.gameObject.activeSelf);
		Assert.Equal(PLabStatus.E_TYPE.PENDING, Lab.Get(2).type);
		Assert.Equal(15 * 60, Lab.GetRemainSeconds(2));

		// Retry on the failed slot 3 restarts it pending at 20 min, so slots differ in length.
		Do("click \"LabItem-4/Release/Laboratory (Fail)/Button (Retry)\"");
		Assert.Equal(PLabStatus.E_TYPE.PENDING, Lab.Get(3).type);
		Assert.Equal(20 * 60, Lab.GetRemainSeconds(3));
	}

	[Fact]
	public void LabTimerTurnsSlotFinishOrFail()
	{
		// No scene is loaded; Runtime.Frame drives the lab manager with single long frames.
		Lab.SetStatus(0, PLabStatus.E_TYPE.PENDING, false);
		Lab.SetStatus(1, PLabStatus.E_TYPE.PENDING, false);
		// One 299 s frame leaves slot 0 one second of its 300.
		Runtime.Frame(299);
		Assert.Equal(1, Lab.GetRemainSeconds(0));

		Draw(0.99);
		// The last second passes with a draw of 0.99, so slot 0 finishes, is new and raises the
		// badge.
		Runtime.Frame(1);
		Assert.Equal(PLabStatus.E_TYPE.FINISH, Lab.Get(0).type);
		Assert.True(Lab.Get(0).isNew);
		Assert.Equal(1, Lab.GetBadgeCount());

		Draw(0);
		// With a draw of 0 slot 1 fails: IsNewNode counts both new slots, 2, while the badge still
		// counts only the finished one.
		Runtime.Frame(300);
		Assert.Equal(PLabStatus.E_TYPE.FAIL, Lab.Get(1).type);
		Assert.Equal(2, Lab.IsNewNode());
		Assert.Equal(1, Lab.GetBadgeCount());
	}

	[Fact]
	public void BattleZoneHudOpensAtLevel21AndCountsNewResults()
	{
		Load("Map");
		Assert.False(Inst<PHudBattlezone>().sub.activeSelf);
		Lab.isOpenPopup = true;
		PlayTo(21);
		// Reaching level 21 opens the battle zone HUD and its notice.
		Assert.True(Inst<PHudBattlezone>().sub.activeSelf);
		Assert.Equal("The battle zone is open!", UI.uiPopupNotification.lbMsg.text);
		Do("click Popups/uiPopupNotification OnYes");
		Assert.True(UI.uiPopupBattleZone.gameObject.activeSelf);
		Do("click Popups/uiPopupBattleZone OnFight");
		Do("click Popups/uiPopupBattleZone OnClose");

		// A frame as long as the whole battle ends it while the popup is closed: no notice comes,
		// but the HUD counts one new result, cleared once the popup is opened and closed.
		Runtime.Frame(PConfig.BATTLE_SEC);
		Do("wait 0.1");
		Assert.False(UI.uiPopupNotification.gameObject.activeSelf);
		Assert.Equal("1", UI.hudBattleZoneCount.lbCount.text);
		Do("click HUD/PHudBattlezone OnTouched");
		Do("click Popups/uiPopupBattleZone OnClose");
		Assert.False(UI.hudBattleZoneCount.gameObject.activeSelf);
	}

	[Fact]
	public void FightShowsTimerAndActivityCostsTwoCloversUpToFive()
	{
		Load("Map");
		UI.uiPopupBattleZone.gameObject.SetActive(true);
		Do("click Popups/uiPopupBattleZone OnFight");
		// The fight button hides while a battle runs; 60 s into the 30 min, 29:00 is left.
		Assert.False(UI.uiPopupBattleZone.tmBtnFight.gameObject.activeSelf);
		Do("wait 60");
		Assert.Equal("29:00", UI.uiPopupBattleZone.lbBattleTime.text);

		for (int i = 0; i < 3; i++) Do("click Popups/uiPopupBattleZone OnActivity");
		// Each activity costs two clovers: two clicks take 4, and the third finds fewer than two
		// left, opens the not-enough popup and adds nothing; bars show up to the activity count.
		Assert.Equal(2, Zone.activity);
		Assert.Equal(PConfig.START_CLOVER - 4, Inst<PUserManager>().Clover);
		Assert.True(UI.uiPopupNotEnoughClover.gameObject.activeSelf);
		Assert.True(Shown("bzActivity/Bar-2"));
		Assert.False(Shown("bzActivity/Bar-3"));

		Inst<PUserManager>().Clover = 10;
		for (int i = 0; i < 4; i++) Do("click Popups/uiPopupBattleZone OnActivity");
		// With 10 clovers, three clicks reach the cap of 5 for 6 clovers, and the fourth, at the
		// cap, takes none: 10 - 6 = 4.
		Assert.Equal(5, Zone.activity);
		Assert.Equal(4, Inst<PUserManager>().Clover);
	}

	[Fact]
	public void BattleEndsInWinOrDefeatNode()
	{
		// The open popup shows the result as the battle ends.
		Load("Map");
		// A draw of 0 falls below any win chance, so the battle is won.
		Draw(0);
		UI.uiPopupBattleZone.gameObject.SetActive(true);
		Do("click Popups/uiPopupBattleZone OnFight");
		Do("wait " + PConfig.BATTLE_SEC);
		Assert.True(UI.uiPopupBattleZone.tmBtnFight.gameObject.activeSelf);
		Assert.Equal("We beat the rival club! Here is your prize.", Text("BattleZone Timeline (Win)(Clone)/lbMsg"));
		// The win timeline is cloned into the open popup with its prize icon; receiving mails
		// PetDelete as a battle reward and removes the timeline.
		Assert.True(Shown("BattleZone Timeline (Win)(Clone)/tmIcon/Booster-0(Clone)"));
		Do("click \"BattleZone Timeline (Win)(Clone)\" OnReceive");
		PMail mail = Assert.Single(Inst<PMailBoxManager>().dic.Values);
		Assert.Equal(PMailBoxManager.E_TYPE.E_BATTLEZONE, mail.rewardType);
		Assert.Equal(PItemManager.E_TYPE.PetDelete, mail.itemType);
		Assert.False(Shown("BattleZone Timeline (Win)(Clone)"));

		Do("click Popups/uiPopupBattleZone OnClose");
		// A draw of 0.99 loses; this battle runs its whole length with the popup closed, and the
		// defeat node appears once the popup opens and a frame passes.
		Draw(0.99);
		Zone.StartBattle();
		Runtime.Frame(PConfig.BATTLE_SEC);
		UI.uiPopupBattleZone.gameObject.SetActive(true);
		Do("wait 0.1");
		Assert.Equal("The zombie club chased us off.", Text("BattleZone Timeline (Defeat)(Clone)/lbMsg"));
		Do("click \"BattleZone Timeline (Defeat)(Clone)\" OnConfirm");
		// Confirming the defeat leaves no result.
		Assert.Equal(0, Zone.GetStatusCount());
	}

	[Fact]
	public void FbSlotInvitesWhenSignedIn()
	{
		Load("Map");
		Inst<GFaceBookManager>().Logout();
		UI.uiPopupBattleZone.gameObject.SetActive(true);
		Do("click \"FB Friend-1/Button (FB Add)\"");
		// Signed out, the add button asks for a connection and counts nothing; after that popup's
		// OK the same button invites.
		Assert.True(UI.uiPopupFBNeedConnection.gameObject.activeSelf);
		Assert.Equal(0, Zone.facebookCount);

		Do("click Popups/uiPopupFBNeedConnection OnClickOk");
		Do("click \"FB Friend-1/Button (FB Add)\"");
		Assert.Equal(1, Zone.facebookCount);
		// Invites fill the Invited marks from FB Friend-3 downward, whichever button sends them.
		Assert.True(Shown("FB Friend-3/Invited"));
		Assert.False(Shown("FB Friend-2/Invited"));

		// Each invite counts, whichever slot sends it, and raises the battle's win chance.
		Do("click \"FB Friend-1/Button (FB Add)\"");
		Do("click \"FB Friend-1/Button (FB Add)\"");
		Assert.Equal(3, Zone.facebookCount);
		Assert.True(Shown("FB Friend-1/Invited") && Shown("FB Friend-2/Invited"));
		// With all three marked, the add button is gone.
		Assert.False(Shown("FB Friend-1/Button (FB Add)"));
		Do("click Popups/uiPopupBattleZone OnFight");
		Do("wait " + PConfig.BATTLE_SEC);
		// Three invites at 5 each on the 30% base log percent=45, and the battle resets the invite
		// count.
		Assert.Contains(log, l => l.Contains("percent=45"));
		Assert.Equal(0, Zone.facebookCount);
		Inst<GFaceBookManager>().Logout();
	}

	[Fact]
	public void BattleWinChanceRisesWithActivityAndInvites()
	{
		// Each draw is 50 of 0..99: 30% base loses, 2 activity (50%) loses, one invite more (55%) wins.
		Draw(0.5);
		// Each case gives the activity and the invites set before one full-length battle frame.
		int[][] cases = { new[] { 0, 0 }, new[] { 2, 0 }, new[] { 2, 1 } };
		foreach (int[] c in cases)
		{
			Zone.StartBattle();
			Zone.activity = c[0];
			if (0 < c[1]) Zone.AddInvite(1);
			Runtime.Frame(PConfig.BATTLE_SEC);
			Assert.Equal(0, Zone.facebookCount);
		}
		// Results are read back in the order the battles ended.
		Assert.False(Zone.GetStatus(0).isWin);
		Assert.False(Zone.GetStatus(1).isWin);
		PBattleZoneStatus win = Zone.GetStatus(2);
		Assert.True(win.isWin);
		Assert.Equal(PItemManager.E_TYPE.Cross, win.type);
		Assert.Equal(PConfig.BATTLE_REWARD_COUNT, win.count);
		// The win's message sequence finds a win message in the table, and all three results count
		// as new.
		Assert.NotNull(Inst<PCsvManager>().csvBattlezoneMsg.GetRandomMsg(true, win.csvMsgSeq));
		Assert.Equal(3, Zone.GetNewCount());
	}
}
