/*
 * Tests of the game's data. They load CSV tables and a map file, then check progress and timers
 * kept in PlayerPrefs, read back after Runtime.Reset and PlayerPrefs.Reload stand in for a
 * restart. They also cover the cloud save and load and the VIP list and package helpers. Restart
 * moves each saved 14-digit moment back by the seconds the game was closed, so a test can check
 * that hearts, lab items and battles count that time as passed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class DataTests : GameTest
{
	[Fact]
	public void CsvTablesLoadAStepPerCallAndAMissingKeyGivesNull()
	{
		PCsvManager csv = Inst<PCsvManager>();
		int steps = 1;
		while (csv.csv.Load()) steps++;
		// Load returns true while tables remain, so steps starts at 1 to count the final call that
		// returns false: seven calls in all.
		Assert.Equal(7, steps);
		Assert.Equal("Bomb", csv.csvLab.Get(4).descEn);
		Assert.Null(csv.csvLab.Get(99));
		// Total, used as a key, has no booster row and gives null, like the missing lab id above.
		Assert.Null(csv.csvBooster.Get(PItemManager.E_TYPE.Total));
		Assert.Null(csv.csvBattlezoneMsg.GetRandomMsg(true, 99));
	}

	[Fact]
	public void MapFileLoadsAndAMissingStageIsRefused()
	{
		PMapData map = new PMapData();
		Assert.True(map.Load("Map/3"));
		// In the loaded map the three mission slots pair by index with missionCnt: PET 8, SCORE
		// 2000, and an unused NONE 0.
		Assert.Equal(22, map.move);
		Assert.Equal(new[] { EMission.PET, EMission.SCORE, EMission.NONE }, map.missionType);
		Assert.Equal(new[] { 8, 2000, 0 }, map.missionCnt);
		Assert.Equal(PItemManager.E_TYPE.Total, map.extSetting.booster[2]);

		// A failed load still clears the map: missionType[0], PET after Map/3, reads NONE
		// afterwards.
		Assert.False(map.Load("Map/999"));
		Assert.Equal(EMission.NONE, map.missionType[0]);
	}

	[Fact]
	public void ProgressIsKeptAcrossARestart()
	{
		// The first run clears stage 1 through the test HUD and presses its berry button, then
		// notes the berry and heart counts to compare after the restart.
		IntroTests.StartIntro();
		Do("click \"UI Root (2D)/Intro\" OnClickStart");
		Do("click \"UI Root (2D)/HUD/TestEditLevel\" OnClearLevel");
		Do("click \"UI Root (2D)/HUD/TestEditLevel\" OnClickBerry");
		int berry = Inst<PUserManager>().Berry;
		int heart = Inst<PUserManager>().Heart;

		// A restart: nothing in memory, the saved file read again.
		Runtime.Reset();
		PlayerPrefs.Reload();
		IntroTests.StartIntro();
		Do("click \"UI Root (2D)/Intro\" OnClickStart");
		PWorldMapManager map = Inst<PWorldMapManager>();
		// The clear grade, the current stage in both the manager and its navigation UI, and the
		// counts must come back from the saved file alone.
		Assert.InRange(map.GetStageClearGrade(1), 1, 3);
		Assert.Equal(1, map.nowStageIndex);
		Assert.Equal(1, map.uiNavi.nowStageIndex);
		Assert.Equal(berry, Inst<PUserManager>().Berry);
		Assert.Equal(heart, Inst<PUserManager>().Heart);
	}

	/// <summary>
	/// A restart after the game was closed for the seconds: nothing in memory, and the saved
	/// moments of the heart, lab and battle timers come that much sooner.
	/// </summary>
	static void Restart(int closed)
	{
		Runtime.Reset();
		PlayerPrefs.Reload();
		foreach (string key in new[] { "pvz_usr_heartEnd", "pvz_lab_listStatus", "pvz_bz_battleEnd" })
		{
			// Every run of 14 digits in the value is read as yyyyMMddHHmmss and written back
			// closed seconds earlier, so a value holding several moments has each one moved; with
			// closed 2000 each moves 33 min 20 s back.
			PlayerPrefs.SetString(key, Regex.Replace(PlayerPrefs.GetString(key), @"\d{14}", m => DateTime.ParseExact(m.Value, "yyyyMMddHHmmss",
				CultureInfo.InvariantCulture).AddSeconds(-closed).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)));
		}
		// The Intro loads only after the edit, so the managers read the shifted moments.
		IntroTests.StartIntro();
	}

	[Fact]
	public void TimersKeepTheirTimeAcrossARestartAndCountTheTimeClosed()
	{
		IntroTests.StartIntro();
		Inst<PUserManager>().Heart = 3;
		Inst<PLabManager>().SetStatus(0, PLabStatus.E_TYPE.PENDING);
		Inst<PBattleZoneManager>().StartBattle();
		Do("wait 200");

		Restart(0);
		Assert.Equal(3, Inst<PUserManager>().Heart);
		// Restart(0) keeps the 200 s already waited: 1600 s left means a heart every 1800 s, the
		// lab item's 300 s leave 100, and the battle's 30 min less 200 s is 26:40.
		Assert.InRange(Inst<PUserManager>().HeartExpireSec, 1595, 1600);
		Assert.InRange(Inst<PLabManager>().GetRemainSeconds(0), 95, 100);
		Assert.StartsWith("26:", Inst<PBattleZoneManager>().GetRemainBattleTime());

		// 2000 s closed: a heart came and the next is 1400 s off; the lab item and the battle ended.
		Restart(2000);
		// From 1600 s left, 2000 s closed gives the heart at 1600 s and 400 s into the next 1800 s
		// period; the 100 s of lab and 1600 s of battle both ran out.
		Assert.Equal(4, Inst<PUserManager>().Heart);
		Assert.InRange(Inst<PUserManager>().HeartExpireSec, 1395, 1400);
		Assert.NotEqual(PLabStatus.E_TYPE.PENDING, Inst<PLabManager>().Get(0).type);
		// The lab item that ended while the game was closed is new, and so is the battle result.
		Assert.Equal(1, Inst<PLabManager>().IsNewNode());
		Assert.False(Inst<PBattleZoneManager>().IsPlay);
		Assert.Equal(1, Inst<PBattleZoneManager>().GetNewCount());
	}

	[Fact]
	public void CloudLoadRestoresTheSavedProgress()
	{
		Load("Map");
		PStorage storage = Inst<PStorage>();
		List<bool> answers = new List<bool>();
		// Each load or save answers through the callback; this first load finds nothing saved and
		// answers false.
		storage.LoadCloud(answers.Add);
		Do("click \"UI Root (2D)/HUD/TestEditLevel\" OnClearLevel");
		storage.SaveCloud(answers.Add);
		// This clear comes after the save, so the load below must undo it: stage 2 back to grade 0
		// and stage 1 current again.
		Do("click \"UI Root (2D)/HUD/TestEditLevel\" OnClearLevel");

		storage.LoadCloud(answers.Add);
		Assert.Equal(new[] { false, true, true }, answers);
		PWorldMapManager map = Inst<PWorldMapManager>();
		Assert.Equal(1, map.nowStageIndex);
		Assert.Equal(0, map.GetStageClearGrade(2));
		Assert.Equal(1, map.uiNavi.nowStageIndex);
	}

	[Fact]
	public void VipListRoundTripsAndExpiresByItsDate()
	{
		PRemainTime later = new PRemainTime();
		// 73 hours ahead reads as 3 whole days; the spare hour keeps it from dropping to 2 as the
		// test runs.
		later.Reset(24 * 3 + 1, 0, 0);
		// The second entry's moment is long past, so it must still read as expired after the round
		// trip.
		List<PVipStatus> list = new List<PVipStatus> { new PVipStatus("vip01", later.ToString()), new PVipStatus("vip02", "20000101") };
		List<PVipStatus> back = new List<PVipStatus>();
		PVipStatus.String2Value(back, PVipStatus.Value2String(list));
		Assert.Equal("vip01", back[0].prefabName);
		Assert.False(back[0].IsExpired());
		Assert.Equal("3", back[0].GetRemainDay());
		Assert.True(back[1].IsExpired());

		PPackage package = new PPackage("Package-1", 100, 0);
		package.Add("Booster-4", PItemManager.E_TYPE.Bomb, 2);
		package.Add("Heart", PItemManager.E_TYPE.Heart, 5);
		// Items keep the order in which they were added.
		Assert.Equal(new[] { PItemManager.E_TYPE.Bomb, PItemManager.E_TYPE.Heart }, package.items.ConvertAll(i => i.type));
	}
}
