/*
 * Drives a level from the map to its end popups through text commands passed to Do, then checks
 * manager fields, popup visibility, label text and the captured log. Every test begins with
 * StartLevel, which sets the stage index, loads the Map scene and clicks the stage and Go. Each
 * test therefore starts in the Level scene with Go's heart already spent. Commands sent to the
 * Play object (Fail, Clear, OutOfMoves, Pause, ZombieDie) raise the end states. INGAME-prefixed
 * clicks then answer the popup each state opens.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Prefix for commands sent to the Play object; callers append the command and its arguments
	/// after the trailing space.
	/// </summary>
	const string PLAY = "click \"UI Root (2D)/Play\" ";
	/// <summary>
	/// The quoted path is left open, so every caller appends the popup name, a closing quote and
	/// the handler, as in INGAME + "uiPopupLevelFail\" OnRestart".
	/// </summary>
	const string INGAME = "click \"UI Root (2D)/InGame/";

	/// <summary>
	/// Each of these three properties calls Inst on every read rather than caching the result.
	/// </summary>
	static PUIManager Game { get { return Inst<PUIManager>(); } }
	static PPlayManager Play { get { return Inst<PPlayManager>(); } }
	static PUserManager User { get { return Inst<PUserManager>(); } }

	/// <summary>The map at the stage, Go on it: its Level scene.</summary>
	static void StartLevel(int stageIndex = 0)
	{
		// Set before Load so the map opens at this stage. Stage objects are named from 1, so
		// StartLevel(2) clicks "Stage-3".
		Inst<PWorldMapManager>().nowStageIndex = stageIndex;
		Load("Map");
		Do("click \"Theme1/Stage-" + (stageIndex + 1) + "\" OnClickStage");
		Do("click \"Popups/uiPopupLevel\" OnGo");
	}

	[Fact]
	public void StartingALevelLoadsTheMapThePlayAndTheMissionIntro()
	{
		StartLevel(2);
		// Stage index 2 has a move count of 22, and the play copies it into moveLimit.
		Assert.Equal(22, Inst<PBlockManager>().map.move);
		Assert.Equal(22, Play.moveLimit);
		Assert.Equal(0, Play.score);
		Assert.Equal(PPlayManager.E_STATE.Idle, Play.state);
		Assert.Contains(log, l => l.Contains("mission length=2"));
		Transform intro = Game.uiPopupMission.transform;
		Assert.Equal("2000", intro.Find("Animation/Mission Location/Mission-2/Label (Mission)-2-1").GetComponent<UILabel>().text);
		// The clip's end closed the intro and gave its icons back to the pool.
		Assert.False(intro.gameObject.activeSelf);
		Transform pool = Inst<GPoolManager>().transform;
		// The pool's two children are the icons handed back when the intro closed, and one of them
		// is a PET clone.
		Assert.Equal(2, pool.childCount);
		Assert.NotNull(pool.Find("PET(Clone)"));
	}

	[Fact]
	public void LevelFailedShowsTheScoreRestartsAfterAnAdAndGivesUpToTheMap()
	{
		StartLevel();
		Inst<GAdmobManager>().RequestAds();
		Do(PLAY + "Fail 1234");
		// The popup's label formats the score with a thousands separator: 1234 becomes "1,234".
		Assert.Equal("Score 1,234", Game.uiPopupLevelFail.uiLabelScore.text);

		// An ad restarts for free.
		Play.moveLimit = 0;
		Do(INGAME + "uiPopupLevelFail\" OnRestartAfterAds");
		// Four is the count left after Go's heart, so the ad restart spends none. The paid restart
		// in the next test expects 3.
		Assert.Equal(4, User.Heart);
		Assert.Equal(20, Play.moveLimit);
		Assert.False(Game.uiPopupLevelFail.gameObject.activeSelf);

		// Giving up is a failed stage, and the Admob scene leads to the Map.
		Do(PLAY + "Fail 0");
		Do(INGAME + "uiPopupLevelFail\" OnClose");
		Assert.True(User.StageFailed);
		Assert.Contains("LoadScene Admob", log);
		Assert.Contains(log, l => l.Contains("ShowInterstitial"));
		// The Admob scene runs first, and the Map scene is active by the end of the command.
		Assert.Equal("Map", UnityEngine.SceneManagement.SceneManager.activeScene);
	}

	[Fact]
	public void RestartingCostsAHeartOrOpensTheHeartShopInContinueMode()
	{
		StartLevel();
		PUIPopupHeartShop shop = UI.uiPopupHeartShop;
		Do(PLAY + "Fail 10");
		Play.moveLimit = 0;
		Do(INGAME + "uiPopupLevelFail\" OnRestart");
		// A paid restart takes one heart from the 4 left after Go.
		Assert.Equal(3, User.Heart);
		Assert.Equal(20, Play.moveLimit);
		Assert.False(Game.uiPopupLevelFail.gameObject.activeSelf);

		// No hearts: the heart shop in continue mode; closing it brings the fail popup back.
		User.Heart = 0;
		Do(PLAY + "Fail 10");
		Do(INGAME + "uiPopupLevelFail\" OnRestart");
		Assert.True(shop.inGameContinue);
		Assert.False(Game.uiPopupLevelFail.gameObject.activeSelf);
		Do("click \"Popups/uiPopupHeartShop\" OnClose");
		Assert.False(shop.inGameContinue);
		Assert.True(Game.uiPopupLevelFail.gameObject.activeSelf);

		// Buying 8 hearts pays one of them for the restart.
		Do(INGAME + "uiPopupLevelFail\" OnRestart");
		User.Berry = 50;
		Play.moveLimit = 0;
		Do("click \"Popups/uiPopupHeartShop\" OnBuy");
		// Fifty berries buy 8 hearts, and one of them pays for the restart, leaving 7.
		Assert.Equal(7, User.Heart);
		Assert.Equal(20, Play.moveLimit);
		Assert.False(shop.inGameContinue);
		Assert.False(Game.uiPopupLevelFail.gameObject.activeSelf);

		// Too few berries: the not-enough popup, and the fail popup back behind it.
		User.Heart = 0;
		User.Berry = 30;
		Do(PLAY + "Fail 10");
		Do(INGAME + "uiPopupLevelFail\" OnRestart");
		Do("click \"Popups/uiPopupHeartShop\" OnBuy");
		// With only 30 berries the buy is refused and the not-enough popup opens; clicking it
		// closes it. The berry count must stay at 30.
		Do("click \"Popups/uiPopupNotEnoughBerry\"");
		Assert.False(shop.inGameContinue);
		Assert.Equal("Score 10", Game.uiPopupLevelFail.uiLabelScore.text);
		Assert.True(Game.uiPopupLevelFail.gameObject.activeSelf);
		Assert.Equal(30, User.Berry);
	}

	[Fact]
	public void LevelClearedRewardsRecordsAndGoesBackToTheMap()
	{
		StartLevel();
		PWorldMapManager map = Inst<PWorldMapManager>();
		Inst<GVBGameServicesManager>().Login(null);
		Do(PLAY + "Clear 12345 3");
		PUIPopupLevelClear clear = Game.uiPopupLevelClear;
		// The popup shows the score with a separator, while the Play object's own lbScore keeps
		// the raw digits "12345".
		Assert.Equal("Score 12,345", clear.lbScore.text);
		Assert.Contains("lbScore \"12345\"", Do("show Play"));
		Assert.Equal("x3", clear.lbClover.text);
		Assert.Equal("ScoreRating-3", clear.ani.lastTrigger);
		Assert.Equal(5, User.Heart);
		Assert.Equal(8, User.Clover);
		Assert.Equal(3, map.GetStageClearGrade(1));
		Assert.Equal(1, map.nowStageIndex);
		// The leaderboard receives 15345, which is 3000 more than the 12345 shown.
		Assert.Contains(log, l => l.Contains("ReportScoreWithGlobalID(Leardboard, 15345)"));

		// Clovers come with the first three clears only; the flower quest with the first 3-grade.
		Do(PLAY + "Clear 100 3");
		Do(PLAY + "Clear 100 1");
		Do(PLAY + "Clear 100 1");
		// Stage index 1 holds the first clear plus the three below, four in total. Clovers go from
		// 8 to 12 over these three.
		Assert.Equal(4, map.GetStageClearCount(1));
		Assert.Equal(12, User.Clover);
		Assert.Equal(1, Inst<PQuestManager>().Get(0).count);
		Assert.True(clear.goRewardNotice.activeSelf);
		Assert.False(clear.goClearReward.activeSelf);

		// Going to the next level must not mark the stage as failed.
		Do(INGAME + "uiPopupLevelClear\" OnNextLevel");
		Assert.False(User.StageFailed);
		// The Navi walks on to the next stage.
		Assert.Equal("Stage-2", map.uiNavi.transform.parent.name);
		Assert.Equal("Navi Arrived", map.uiNavi.animator.lastTrigger);
	}

	[Fact]
	public void ClearPacksAddBoostersForBerries()
	{
		StartLevel();
		Do(PLAY + "Clear 100 1");
		User.Berry = 29;
		Do(INGAME + "uiPopupLevelClear\" OnPackageGood1");
		// Good1 costs 30 berries, so 29 falls one short.
		Assert.Equal("You need 1 more berries.", Game.uiPopupNotEnoughBerryForShop.lbNeedBerry.text);
		Do(INGAME + "uiPopupNotEnoughBerryForShop\" OnClose");

		User.Berry = 84;
		Do(INGAME + "uiPopupLevelClear\" OnPackageGood1");
		Do(INGAME + "uiPopupPackagePurchase\" OnPurchase");
		Do(INGAME + "uiPopupLevelClear\" OnPackageGood2");
		Do(INGAME + "uiPopupPackagePurchase\" OnPurchase");
		// Starting from 84 berries, Good1 at 30 and Good2 at 54 leave exactly 0.
		Assert.Equal(0, User.Berry);
		Assert.Equal(7, Inst<PItemManager>().GetAmount(PItemManager.E_TYPE.Bomb));
		Assert.Equal(3, Inst<PItemManager>().GetAmount(PItemManager.E_TYPE.Unicorn));
		Assert.True(Game.uiPopupConfirmItemPurchase.gameObject.activeSelf);
	}

	[Fact]
	public void OutOfMovesBuysMovesWithBerriesOrAnAd()
	{
		StartLevel();
		Inst<GAdmobManager>().RequestAds();
		User.Berry = 5;
		// The level starts with 20 moves.
		Assert.Contains("lbMoves \"20\"", Do("show Play"));
		Do(PLAY + "OutOfMoves");
		Do(INGAME + "uiPopupOutOfMoves\" OnAddMoves");
		// Added moves cost 3 of the 5 berries, and the label then reads 5.
		Assert.Equal(2, User.Berry);
		Assert.Contains("lbMoves \"5\"", Do("show Play"));
		Assert.False(Game.uiPopupOutOfMoves.gameObject.activeSelf);

		Do(PLAY + "OutOfMoves");
		Do(INGAME + "uiPopupOutOfMoves\" OnFreeMoves");
		// An ad's free moves set moveLimit to 2.
		Assert.Equal(2, Play.moveLimit);

		Do(PLAY + "OutOfMoves");
		Do(INGAME + "uiPopupOutOfMoves\" OnAddMoves");
		// With only 2 berries the 3-berry purchase is refused. The count stays at 2 and the
		// not-enough popup opens.
		Assert.Equal(2, User.Berry);
		Assert.True(UI.uiPopupNotEnoughBerry.gameObject.activeSelf);
	}

	[Fact]
	public void ZombiePopupsGiveABerryForAnAd()
	{
		StartLevel();
		Inst<GAdmobManager>().RequestAds();
		Do(PLAY + "ZombieDie");
		Do(INGAME + "uiPopupZombieDie\" OnYes");
		// Thirty-one means the ad paid one berry.
		Assert.Equal(31, User.Berry);
		Assert.False(Game.uiPopupZombieDie.gameObject.activeSelf);
		Do(PLAY + "ZombieDie");
		Do(INGAME + "uiPopupZombieDie\" OnNo");
		Assert.False(Game.uiPopupZombieDie.gameObject.activeSelf);
		// Saying no to the ad leaves the berry count unchanged.
		Assert.Equal(31, User.Berry);

		// Done and the back key close the gift popup.
		Do(PLAY + "ZombieDieGift");
		Do(INGAME + "uiPopupZombieDieGift\" OnDone");
		Assert.False(Game.uiPopupZombieDieGift.gameObject.activeSelf);
		Do(PLAY + "ZombieDieGift");
		Do("back");
		Assert.False(Game.uiPopupZombieDieGift.gameObject.activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndRestartsOrLeavesForTheMap()
	{
		StartLevel();
		Do(PLAY + "Pause");
		// Pause freezes time by setting timeScale to 0, and every path out of the pause must set
		// it back to 1.
		Assert.Equal(0f, Time.timeScale);
		Do(INGAME + "uiPopupOption\" OnContinue");
		Assert.Equal(1f, Time.timeScale);

		Do(PLAY + "Pause");
		Play.moveLimit = 0;
		Do(INGAME + "uiPopupOption\" OnRestart");
		// Restarting from the pause popup costs a heart, like the fail popup's restart.
		Assert.Equal(3, User.Heart);
		Assert.Equal(20, Play.moveLimit);
		Assert.Equal(1f, Time.timeScale);

		Do(PLAY + "Pause");
		Do(INGAME + "uiPopupOption\" OnGotoMap");
		Assert.True(User.StageFailed);
		Assert.Equal("Map", UnityEngine.SceneManagement.SceneManager.activeScene);
	}
}
