/*
 * Checks the world map scene: stage IDs and node types read from the scene, the Navi position,
 * decorations, the level popup and its heart cost, locks opened by flowers or berries, reward
 * nodes, the last-node popup and tutorial persistence. Tests either load the map fresh with Load
 * or open it at a chosen stage with LoadAt, which sets nowStageIndex first. Interaction goes
 * through Do click commands on scene paths under "Theme1", "HUD" and "Popups".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MapTests : GameTest
{
	const string POPUPS = "\"UI Root (2D)/Popups/";

	/// <summary>
	/// Reads the singleton through GSingletonMono directly on every access.
	/// </summary>
	static PWorldMapManager Map
	{
		get { return GSingletonMono<PWorldMapManager>.Inst; }
	}

	/// <summary>
	/// Resolves a node under Panel_LevelNode/Location, such as "Theme1/Stage-5" or
	/// "Theme1/Lock-16-1".
	/// </summary>
	static PUIStage Stage(string name)
	{
		return GameObject.Find("Panel_LevelNode/Location/" + name).GetComponent<PUIStage>();
	}

	/// <summary>The map opened at the stage of the given index.</summary>
	static void LoadAt(int stageIndex)
	{
		// Must be set before Load, because the map reads the index when it loads.
		Map.nowStageIndex = stageIndex;
		Load("Map");
	}

	[Fact]
	public void MapInitReadsStagesLockAndRewardNodesFromTheScene()
	{
		// The help marker stands on the stage after the current one until its clip ends.
		SceneManager.LoadScene("Map");
		// After a single step the help marker is present on Stage-2, the stage after the current
		// one.
		Runtime.Frame(Program.STEP);
		Assert.NotNull(GameObject.Find("Theme1/Stage-2/Help(Clone)"));
		Program.Settle();
		Assert.Null(GameObject.Find("Help(Clone)"));

		// Indices 15 and 16 both map to ID 16; from there, index k gives ID k up to 22.
		Assert.Equal(new[] { 1, 16, 16, 17, 22 }, new[] { Map.GetStageID(0), Map.GetStageID(15), Map.GetStageID(16), Map.GetStageID(17), Map.GetStageID(22) });
		PUIStage lockNode = Stage("Theme1/Lock-16-1");
		Assert.True(lockNode.lockStage);
		Assert.Equal(1, lockNode.stageID);
		Assert.True(Stage("Theme1/Stage-5").reward);
		Assert.False(Stage("Theme1/Stage-4").reward);
		// The Navi stands on the current stage; on a new game its decoration shows Default only.
		Assert.Equal("Stage-1", Map.uiNavi.transform.parent.name);
		// A new game has no cleared stage, so Position-1 shows no Clear object.
		Assert.DoesNotContain("Clear", Do("show Position-1"));
	}

	[Fact]
	public void ClearedDecorationsPlayTheirParticleOnTheWalkAndStayOnALaterLoad()
	{
		Load("Map");
		PlayTo(3);
		// Walking to stage index 3 plays the particle of Position-2's cleared decoration.
		Assert.True(GameObject.Find("Position-2/Clear").GetComponent<ParticleSystem>().isPlaying);

		// Stage 2 was played last, so the load sets stage 1's decoration alone.
		Load("Map");
		Assert.Equal("MapObj Stay", GameObject.Find("Position-1/Clear").GetComponent<Animator>().lastTrigger);
		// On a plain load the decoration gets the Stay trigger, and its particle does not play.
		Assert.False(GameObject.Find("Position-1/Clear").GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void LevelPopupShowsTheStageAndGoSpendsAHeartOrOpensTheHeartShop()
	{
		Load("Map");
		Do("click \"Theme1/Stage-3\" OnClickStage");
		// On a new game Stage-3 is not reachable, so clicking it opens no popup.
		Assert.False(UI.uiPopupLevel.gameObject.activeSelf);

		Inst<PItemManager>().Add(PItemManager.E_TYPE.PetDelete, 2);
		Do("click \"Theme1/Stage-1\" OnClickStage");
		Assert.Equal("Level 1", UI.uiPopupLevel.lbLevel.text);
		Assert.Equal("1000", GameObject.Find("Mission-1/Mission Qty/Label (Mission Qty)").GetComponent<UILabel>().text);
		// The booster slot shows the two PetDelete items added just above.
		Assert.Equal("x2", GameObject.Find("Booster-1/Item Qty/Label (ItemQty)").GetComponent<UILabel>().text);

		Inst<PUserManager>().Heart = 0;
		Do("click " + POPUPS + "uiPopupLevel\" OnGo");
		Assert.True(UI.uiPopupHeartShop.gameObject.activeSelf);
		// With no hearts Go opens the heart shop and the scene stays on Map.
		Assert.Equal("Map", SceneManager.activeScene);

		Inst<PUserManager>().Heart = 5;
		Do("click \"Theme1/Stage-1\" OnClickStage");
		Do("click " + POPUPS + "uiPopupLevel\" OnGo");
		// With 5 hearts Go spends one, leaving 4, and loads the Level scene.
		Assert.Equal(4, Inst<PUserManager>().Heart);
		Assert.Equal("Level", SceneManager.activeScene);
	}

	[Fact]
	public void LockReleasesBySixteenFlowers()
	{
		Load("Map");
		PlayTo(17);
		// Reaching index 17 collects 16 of the 16 flowers the lock needs, so the Navi passes the
		// lock to Stage-17.
		Assert.Equal("16/16", UI.uiPopupLevelLocked.lbFlower.text);
		Assert.Equal(17, Map.nowStageIndex);
		Assert.Equal("Stage-17", Map.uiNavi.transform.parent.name);
	}

	[Fact]
	public void LockReleasesByTenBerriesOrOpensTheNotEnoughPopup()
	{
		// A grade on stage ID 1 is recorded before the map loads at the lock index 16.
		Map.UpdateStageClearGrade(1, 1);
		LoadAt(16);
		Inst<PUserManager>().Berry = 9;
		Do("click \"Theme1/Lock-16-1\" OnClickStage");
		Do("click " + POPUPS + "uiPopupLevelLocked\" OnReleaseByBerry");
		Assert.True(UI.uiPopupNotEnoughBerry.gameObject.activeSelf);
		// Nine berries are refused and the index stays on the lock.
		Assert.Equal(16, Map.nowStageIndex);

		Inst<PUserManager>().Berry = 10;
		Do("click " + POPUPS + "uiPopupLevelLocked\" OnReleaseByBerry");
		Assert.Equal(0, Inst<PUserManager>().Berry);
		// Ten berries open the lock: the count drops to 0 and the index moves to 17.
		Assert.Equal(17, Map.nowStageIndex);
	}

	[Fact]
	public void LeavingTheRewardNodePaysOnce()
	{
		LoadAt(4);
		Do("click \"HUD/TestEditLevel\" OnClearLevel");
		Do("click " + POPUPS + "uiPopupLevelReward\" OnConfirm");
		// Confirming the reward sends exactly one mail, at level 5, and the Navi walks on to
		// Stage-6.
		Assert.Equal(5, Assert.Single(Inst<PMailBoxManager>().dic).Value.lv);
		Assert.Equal("Stage-6", Map.uiNavi.transform.parent.name);

		// Back on the reward node and past it again: no second reward.
		Map.Reset();
		LoadAt(4);
		Do("click \"HUD/TestEditLevel\" OnClearLevel");
		Assert.False(UI.uiPopupLevelReward.gameObject.activeSelf);
		Assert.Single(Inst<PMailBoxManager>().dic);
	}

	[Fact]
	public void PastTheLastNodeTheMaxClearPopupOpens()
	{
		LoadAt(22);
		Do("click \"HUD/TestEditLevel\" OnClearLevel");
		Assert.True(UI.uiPopupLevelMaxClear.gameObject.activeSelf);
	}

	[Fact]
	public void TutorialOpensOnceAndIsRemembered()
	{
		Load("Map");
		Do("click \"Theme1/Stage-1\" OnClickStage");
		Do("click " + POPUPS + "Tutorial-Level(Clone)\" OnClickSkip");
		Do("click " + POPUPS + "uiPopupLevel\" OnClose");
		Do("click \"Theme1/Stage-1\" OnClickStage");
		// The second click on Stage-1 creates no second tutorial; only one PUIPopupTutorial
		// exists, inactive ones included.
		Assert.Single(UI.GetComponentsInChildren<PUIPopupTutorial>(true));
		Assert.Null(GameObject.Find("Tutorial-Level(Clone)"));

		// Save must succeed before the manager is destroyed. The next Inst call then gives a
		// manager that Load fills from the saved data.
		Assert.True(Inst<PTutorialManager>().Save(false));
		Object.Destroy(Inst<PTutorialManager>().gameObject);
		Inst<PTutorialManager>().Load(false);
		Inst<PTutorialManager>().Show(10, "Level");
		Inst<PTutorialManager>().Show(1, "Roulette");
		Do("wait 0.1");
		// Next walks the steps to the last, then shows the confirm button.
		Do("click " + POPUPS + "Tutorial-Roulette(Clone)\" OnClickNext");
		Do("click " + POPUPS + "Tutorial-Roulette(Clone)\" OnClickNext");
		Assert.NotNull(GameObject.Find("Tutorial-Roulette(Clone)/goStep-2"));
		Assert.Null(GameObject.Find("Tutorial-Roulette(Clone)/goStep-1"));
		Assert.Null(GameObject.Find("Tutorial-Roulette(Clone)/goConfirm"));
		Do("click " + POPUPS + "Tutorial-Roulette(Clone)\" OnClickNext");
		Do("click " + POPUPS + "Tutorial-Roulette(Clone)\" OnClickConfirm");
		// Two tutorial components remain, inactive ones included, while the Roulette clone is gone
		// after Confirm.
		Assert.Equal(2, UI.GetComponentsInChildren<PUIPopupTutorial>(true).Length);
		Assert.Null(GameObject.Find("Tutorial-Roulette(Clone)"));
	}
}
