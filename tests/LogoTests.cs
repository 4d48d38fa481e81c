/*
 * Checks the logo scene: the logo holds at y 960 for about 1.4 s, is below 900 at 1.7 s and
 * reaches 320 by 2.2 s, and the title loads by 4.7 s. A timeScale of 0 holds the scene for 6 s.
 * The shared object stays the same instance across the scene change, and the logo is gone.
 */
using UnityEngine;
using Xunit;

public class LogoTests
{
	[Fact]
	public void LogoDropsThenTitleLoads()
	{
		Play.Fresh("LogoScene");
		GameObject logo = Play.Find("Logo");
		Play.Do("wait 1.4");
		Assert.Equal(960, logo.transform.position.y, 1);
		Play.Do("wait 0.3");
		Assert.True(logo.transform.position.y < 900);
		Play.Do("wait 0.5");
		Assert.Equal(320, logo.transform.position.y, 0);
		Assert.Equal("LogoScene", Engine.SceneName);
		Play.Do("wait 2.5");
		Assert.Equal("TitleScene", Engine.SceneName);
		Play.NoErrors();
	}

	[Fact]
	public void PausedTimeHoldsTheLogoCoroutine()
	{
		Play.Fresh("LogoScene");
		Time.timeScale = 0;
		Play.Do("wait 6");
		Assert.Equal("LogoScene", Engine.SceneName);
		Time.timeScale = 1;
		Play.Do("wait 4.6");
		Assert.Equal("TitleScene", Engine.SceneName);
	}

	[Fact]
	public void SharedObjectSurvivesSceneChange()
	{
		Play.Fresh("LogoScene");
		MyShared shared = MyShared.shared();
		Play.Do("wait 5");
		Assert.Equal("TitleScene", Engine.SceneName);
		Assert.True(shared == MyShared.shared());
		Assert.NotNull(GameObject.Find("MySharedbject"));
		Assert.Null(GameObject.Find("Logo"));
	}
}
