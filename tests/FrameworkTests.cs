using UnityEngine;
using Xunit;

public class FrameworkTests : GameTest
{
	[Fact]
	public void HostLoadsTheIntroSceneAndRunsIt()
	{
		Load("Intro");
		string screen = Do("show");
		Assert.Contains("Intro", screen);
		Assert.Contains("_LoadingBar", screen);
	}

	[Fact]
	public void BackKeyGoesToTheNewestActivePopupOnly()
	{
		Load("Intro");
		PUIPopupAppClose close = UI.uiPopupAppClose;
		PUIPopupNoResponse noResponse = UI.uiPopupNoResponse;
		close.gameObject.SetActive(true);
		noResponse.gameObject.SetActive(true);

		// The newest pushed popup takes the key; the one under it stays open.
		Do("back");
		Assert.False(noResponse.gameObject.activeSelf);
		Assert.True(close.gameObject.activeSelf);

		// A hidden popup was popped, so the key reaches the one under it.
		noResponse.gameObject.SetActive(true);
		noResponse.gameObject.SetActive(false);
		Do("back");
		Assert.False(close.gameObject.activeSelf);
	}

	[Fact]
	public void RemainTimeExpiresAndReadsBack()
	{
		PRemainTime time = new PRemainTime();
		time.Reset(0, 0, 0);
		Assert.True(time.IsExpired());
		time.Reset(1, 0, 0);
		Assert.False(time.IsExpired());

		PRemainTime copy = new PRemainTime();
		Assert.True(copy.Attach(time.ToString()));
		Assert.InRange(copy.GetRemainSeconds(), 3590, 3600);
		Assert.False(copy.Attach("not a time"));
	}
}
