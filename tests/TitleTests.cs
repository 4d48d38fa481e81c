/*
 * Tests the title scene's menu buttons, toggles, intro animation, review request, exit prompt and
 * ad banner. Title resets state and can store a monster kill count before loading the title scene
 * and waiting 3.2 s for the intro. The tests then click buttons and check logged platform calls,
 * stored settings, sprite alpha or the scene that follows. Alpha reads the colour alpha of a
 * button background, which the toggles dim when switched off. The stored kill count decides the
 * review request: 201 brings it up and 200 does not.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	static void Title(int killCount = 0)
	{
		Play.Fresh();
		if (killCount > 0) FileManager.writeMonsterKillCount(killCount);
		Engine.LoadScene("TitleScene");
		Play.Do("wait 3.2");
	}

	/// <summary>
	/// A switched-off toggle dims its background: 0.3 for sound and 0.2 for vibration. Switched on,
	/// it shows alpha 1.
	/// </summary>
	static float Alpha(string name) { return Play.Find(name).GetComponent<UISprite>().color.a; }

	[Fact]
	public void TitleOpens()
	{
		Title();
		// The first launch records the current version as the first installed one.
		Assert.Equal(GlobalHeader.VERSION, FileManager.ReadFirstInstallVersion());
		Assert.Equal(Vector3.zero, Play.Find("PanelMenuAndroid").transform.localPosition);
		Assert.Equal(1, Alpha("SoundButtonBackground"));
		// By the end of the wait the planet has turned away from zero, and the sign-in button
		// shows while the rank button is absent.
		Assert.NotEqual(0, Play.Find("Planet").transform.localEulerAngles.z);
		Assert.True(Play.Find("GoogleLoginButton").activeSelf);
		Assert.Null(Play.Find("GoogleRankButton"));
		Assert.True(Play.Logged("[toast] If you register your rank"));
		// Six seconds later the lightning sound has played and the white flash has faded to alpha
		// 0, to 2 decimal places.
		Play.Do("wait 6");
		Assert.True(Play.Logged("plays once lightning"));
		Assert.Equal(0, Play.Find("WhiteBack").GetComponent<tk2dSprite>().color.a, 2);
		Play.NoErrors();
	}

	[Fact]
	public void StartGoesToChoiceWithTheMusic()
	{
		Title();
		GameObject music = Play.Find("BackgroundMusic_UntilChoiceScene");
		Play.Do("click StartButton");
		Assert.True(Play.Logged("plays once button_click"));
		Assert.True(Play.Logged("[adbuddiz] show ad"));
		Assert.Equal("ChoiceScene", Engine.SceneName);
		// The background music object survives the scene change; == compares Unity object
		// identity, so it must be the same instance.
		Assert.True(music == Play.Find("BackgroundMusic_UntilChoiceScene"));
		Play.NoErrors();
	}

	[Fact]
	public void SoundToggleStopsMusicAndClicks()
	{
		Title();
		Play.Do("click SoundButton");
		Assert.True(Play.Logged("stops title_music"));
		Assert.Equal(0.3f, Alpha("SoundButtonBackground"), 3);
		Play.Do("click EmailButton");
		// With sound off, button clicks make no click sound.
		Assert.False(Play.Logged("plays once button_click"));
		Play.Do("click SoundButton");
		// Two plays are counted: one when the title opened and one when sound is switched back on.
		Assert.Equal(2, Play.Count("plays title_music"));
		Assert.Equal(1, Alpha("SoundButtonBackground"));
	}

	[Fact]
	public void VibrationToggle()
	{
		Title();
		Play.Do("click VibrationButton");
		Assert.False(MyShared.shared().isVibrateUse);
		Assert.Equal(0.2f, Alpha("VibrationButtonBackground"), 3);
		Play.Do("click VibrationButton");
		Assert.True(MyShared.shared().isVibrateUse);
		Assert.Equal(1, Alpha("VibrationButtonBackground"));
	}

	[Fact]
	public void GoogleSignInSwapsTheButtons()
	{
		Title();
		Play.Do("click GoogleLoginButton");
		Assert.Null(Play.Find("GoogleLoginButton"));
		Play.Do("click GoogleRankButton", "click GoogleAchievementButton");
		Assert.True(Play.Logged("[games] show all leaderboards"));
		Assert.True(Play.Logged("[games] show all achievements"));
	}

	[Fact]
	public void AllInfoClearLeavesOnlyTheFreeBoxAndType()
	{
		Title();
		FileManager.writeCoinCount(50);
		FileManager.BoxBuyWithKindOf(GlobalHeader.BoxKindOf.BaseBoxMiddle);
		FileManager.CharacterBuyWithKindOf(GlobalHeader.CharacterType.TwoHandAttack);
		// After the clear, the choice scene shows 0 coins. Moving left shows price modules for the
		// box and character bought above, so they are no longer owned.
		Play.Do("click AllInfoClearButton", "click StartButton", "wait 0.5");
		Assert.Equal("X 0", Play.Label("HaveCoinLabel"));
		Play.Do("click BoxLeftButton", "click CharacterLeftButton", "wait 0.5");
		Assert.NotNull(Play.Find("BoxPriceModule"));
		Assert.NotNull(Play.Find("CharacterPriceModule"));
	}

	[Fact]
	public void EmailAndFreeGames()
	{
		Title();
		Play.Do("click EmailButton", "click FreeGamesButton");
		Assert.True(Play.Logged("[email] to support@studio.example subject "));
		Assert.True(Play.Logged("Application.OpenURL market://search?q=welvinor"));
	}

	[Fact]
	public void GiftizBackgroundFollowsTheState()
	{
		Title();
		// For each state exactly one of the three backgrounds exists; NoirmalPush and Normal both
		// show the normal one.
		string[] names = { "GiftizNormal", "GiftizWarning", "GiftizPush" };
		var cases = new[] {
			(GiftizBinding.GiftizButtonState.Warning, "GiftizWarning"), (GiftizBinding.GiftizButtonState.Push, "GiftizPush"),
			(GiftizBinding.GiftizButtonState.NoirmalPush, "GiftizNormal"), (GiftizBinding.GiftizButtonState.Normal, "GiftizNormal") };
		foreach (var c in cases)
		{
			GiftizBinding.giftizButtonState = c.Item1;
			Play.Do("wait 0.1");
			foreach (string n in names) Assert.Equal(n == c.Item2, Play.Find(n) != null);
		}
		Play.Do("click GiftizButton");
		Assert.True(Play.Logged("[giftiz] button clicked"));
	}

	[Theory]
	[InlineData("RATE", 100, false)]
	[InlineData("NEVER", 0, false)]
	[InlineData("LATER", 0, true)]
	public void ReviewRequest(string answer, int coins, bool askedAgain)
	{
		// RATE pays 100 coins and NEVER pays nothing; neither is asked again. LATER pays nothing,
		// and the request comes back when the title is loaded again.
		Title(201);
		Assert.Equal("review", EtceteraAndroid.Showing);
		Play.Do("answer " + answer);
		Assert.Equal(coins, FileManager.readCoinCount());
		Engine.LoadScene("TitleScene");
		Play.Do("wait 0.1");
		Assert.Equal(askedAgain, EtceteraAndroid.Showing == "review");
		// This answers the request that reopened in the LATER case.
		EtceteraAndroid.Answer("LATER");
	}

	[Fact]
	public void NoReviewRequestBelowTheRule()
	{
		Title(200);
		Assert.Null(EtceteraAndroid.Showing);
	}

	[Fact]
	public void EscapeAsksBeforeQuitting()
	{
		Title();
		// Escape shows an exit alert. Answering NO keeps the game running, while answering YES to
		// a second alert requests a quit.
		Play.Do("key Escape");
		Assert.True(Play.Logged("[alert] EXIT"));
		Play.Do("answer NO");
		Assert.False(Engine.QuitRequested);
		Play.Do("key Escape", "answer YES");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void AdBanner()
	{
		Title();
		// Both banner messages must be logged, together with the received-ad event.
		Play.Do("send Admob CreateBanner", "send Admob DestroyBanner");
		Assert.True(Play.Logged("[admob] create banner smartBanner at BottomCenter"));
		Assert.True(Play.Logged("[admob] destroy banner"));
		Assert.True(Play.Logged("receivedAdEvent"));
	}
}
