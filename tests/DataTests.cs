using System.Collections.Generic;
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
		Assert.Equal(7, steps);
		Assert.Equal("Bomb", csv.csvLab.Get(4).descEn);
		Assert.Null(csv.csvLab.Get(99));
		Assert.Null(csv.csvBooster.Get(PItemManager.E_TYPE.Total));
		Assert.Null(csv.csvBattlezoneMsg.GetRandomMsg(true, 99));
	}

	[Fact]
	public void MapFileLoadsAndAMissingStageIsRefused()
	{
		PMapData map = new PMapData();
		Assert.True(map.Load("Map/3"));
		Assert.Equal(22, map.move);
		Assert.Equal(new[] { EMission.PET, EMission.SCORE, EMission.NONE }, map.missionType);
		Assert.Equal(new[] { 8, 2000, 0 }, map.missionCnt);
		Assert.Equal(PItemManager.E_TYPE.Total, map.extSetting.booster[2]);

		Assert.False(map.Load("Map/999"));
		Assert.Equal(EMission.NONE, map.missionType[0]);
	}

	[Fact]
	public void ProgressIsKeptAcrossARestart()
	{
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
		Assert.InRange(map.GetStageClearGrade(1), 1, 3);
		Assert.Equal(1, map.nowStageIndex);
		Assert.Equal(1, map.uiNavi.nowStageIndex);
		Assert.Equal(berry, Inst<PUserManager>().Berry);
		Assert.Equal(heart, Inst<PUserManager>().Heart);
	}

	[Fact]
	public void CloudLoadRestoresTheSavedProgress()
	{
		Load("Map");
		PStorage storage = Inst<PStorage>();
		List<bool> answers = new List<bool>();
		storage.LoadCloud(answers.Add);
		Do("click \"UI Root (2D)/HUD/TestEditLevel\" OnClearLevel");
		storage.SaveCloud(answers.Add);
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
		later.Reset(24 * 3 + 1, 0, 0);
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
		Assert.Equal(new[] { PItemManager.E_TYPE.Bomb, PItemManager.E_TYPE.Heart }, package.items.ConvertAll(i => i.type));
	}
}
