/*
 * Tests the record of an unfinished run and resuming from it, plus the ranking board shown after
 * game over. Starting a game sets the unusual-exit flag, by 3.1 s the stage kind, energy max and
 * exp max are saved, and game over clears the flag. Resume tests play into a run with a private
 * save folder, quit, then call Play.Fresh on the same folder as a restart would, so the title
 * scene finds the saved run.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ResumeTests
{
	[Fact]
	public void TheStageIsSavedAndTheRunMarkedUnfinished()
	{
		GameManager gm = Play.Game();
		Assert.True(FileManager.ReadIsUnusualPowerExit());
		Play.Do("wait 3.1");
		Assert.Equal((int)GlobalHeader.StageKindOf.Forest, FileManager.ReadUnusualPowerExitStageKinfOf());
		Assert.Equal(500, FileManager.ReadUnusualPowerExitEnergyMax());
		Assert.Equal(50, FileManager.ReadUnusualPowerExitExpMax());
		Play.Do("wait 0.6");
		Play.Quiet();
		Play.HitToGameOver(gm, 1);
		Assert.True(Play.Logged("GAME OVER!!!!!"));
		Assert.False(FileManager.ReadIsUnusualPowerExit());
	}

	// Plays into the snow stage with a bought character, then the program ends there.
	static string QuitInTheSnowStage()
	{
		// The run gets its own folder so that the second Play.Fresh reopens exactly this saved
		// state.
		string dir = Path.Combine(Path.GetTempPath(), "boxgame-resume-" + System.Guid.NewGuid().ToString("N"));
		Play.Fresh(null, dir);
		// The stage is set to Forest before loading, yet the resumed game is expected in Snow.
		MyShared.shared().stageKindOf = GlobalHeader.StageKindOf.Forest;
		MyShared.shared().characterType = GlobalHeader.CharacterType.TwoHandAttack;
		MyShared.shared().boxKindOf = GlobalHeader.BoxKindOf.Cat;
		MyShared.shared().weaponKindOf = GlobalHeader.WeaponKindOf.Hammer;
		Engine.LoadScene("GameScene1");
		GameManager gm = GameManager.GetGameManager_cp();
		Play.Do("wait 0.1");
		// Spike shoes, level 4 and one bomb are set before the quit so the resumed game can be
		// checked for each of them.
		gm.cp_character.SetSpikeShoes();
		gm.cp_character.levelOfCharacter = 4;
		gm.countOfBomb = 1;
		// The quit command is followed by an OnApplicationQuit broadcast to every object.
		Play.Do("wait 3.1", "quit");
		Engine.Broadcast("OnApplicationQuit");
		return dir;
	}

	[Fact]
	public void ResumeFromTheTitle()
	{
		string dir = QuitInTheSnowStage();
		Play.Fresh("TitleScene", dir);
		Play.Do("wait 1.2");
		// After 1.2 s the resume popup shows and Start is disabled. Yes loads the game without the
		// title music and with everything restored.
		Assert.Equal("This game was abnormal end. Are you continue game?", Play.Label("PopupMessage"));
		Assert.False(Play.Find("StartButton").collider.enabled);
		Play.Do("click PopupYesButton", "wait 0.5");
		Assert.Equal("GameScene1", Engine.SceneName);
		Assert.Null(Play.Find("BackgroundMusic_UntilChoiceScene"));
		GameManager gm = GameManager.GetGameManager_cp();
		Character c = gm.cp_character;
		Assert.Equal(GlobalHeader.StageKindOf.Snow, MyShared.shared().stageKindOf);
		Assert.NotNull(Play.Find("Background_Snow(Clone)"));
		Assert.Equal(GlobalHeader.CharacterType.TwoHandAttack, c.kindOf);
		Assert.Equal(GlobalHeader.BoxKindOf.Cat, c.cp_box.kindOf);
		Assert.Equal(GlobalHeader.WeaponKindOf.Hammer, c.weaponKindOf);
		Assert.True(c.isEquipSpikeShoes);
		Assert.Equal(4, c.levelOfCharacter);
		Assert.Equal("Lv 4", Play.Label("LevelLabel"));
		Assert.Equal(1, gm.countOfBomb);
		Assert.NotNull(Play.Find("BombButton"));
		Play.NoErrors();
	}

	[Fact]
	public void DecliningTheResumeChangesNothing()
	{
		string dir = QuitInTheSnowStage();
		Play.Fresh("TitleScene", dir);
		// No keeps the title, re-enables Start, removes the popup and leaves the flag set.
		Play.Do("wait 1.2", "click PopupNoButton");
		Assert.True(Play.Find("StartButton").collider.enabled);
		Assert.Null(Play.Find("PopupMessage"));
		Assert.Equal("TitleScene", Engine.SceneName);
		Assert.True(FileManager.ReadIsUnusualPowerExit());
	}

	[Fact]
	public void NothingToResumeFromTheFirstStage()
	{
		// A run started and left in the first stage after 3.2 s offers no resume.
		string dir = Path.Combine(Path.GetTempPath(), "boxgame-resume-" + System.Guid.NewGuid().ToString("N"));
		Play.Fresh("GameScene1", dir);
		Play.Do("wait 3.2");
		Play.Fresh("TitleScene", dir);
		Play.Do("wait 1.2");
		Assert.Null(Play.Find("PopupMessage"));
	}
}

public class RankingTests
{
	static GameManager Over(bool signedIn)
	{
		GameManager gm = Play.Game();
		// Signing in before play starts is what makes the board appear. One level up gives level
		// 2, and energy 1 with a hit ends the game; 1.5 s lets the board arrive.
		if (signedIn) GoogleGamesBinding.DoSignIn();
		Play.Do("wait 3.6");
		Play.Quiet();
		gm.levelUpCharacter();
		Play.Do("wait 0.6");
		gm.cp_interfaceGUI.SetEnergybar(500, 1);
		Play.MonsterBehind(gm);
		Play.Do("wait 1.5");
		return gm;
	}

	[Fact]
	public void BoardAfterGameOverWhenSignedIn()
	{
		GameManager gm = Over(true);
		// The player is rank 1 with level 2 at the top of the list. The board slides to x 0 and
		// the game-over box to x -270.
		Assert.Equal("RANK : 1", Play.Label("MyRankingLabel"));
		Assert.Equal("1. Player", Play.Label("RankId1"));
		Assert.Equal("2", Play.Label("RankLevel1"));
		Assert.Equal(0, gm.cp_rankingBoard.transform.localPosition.x, 1);
		Assert.Equal(-270, GameObject.FindWithTag("GAMEOVERBOX").transform.localPosition.x, 1);
		// The player-centered answer gives my rank, the top scores fill the board; neither takes the other.
		Assert.Equal(1, Play.Count("Just receieved"));
		Assert.Equal(1, Play.Count("name : Player"));
		// The friends checkbox requests a FRIENDS load but adds no second "Just receieved" line.
		Play.Do("click FriendsCheckbox");
		Assert.True(Play.Logged("[games] load top scores of YOUR_LEADERBOARD_ID (FRIENDS)"));
		Assert.Equal(1, Play.Count("Just receieved"));
		Play.Do("click ContinueNoButton", "click GameoverRankingButton");
		Assert.True(Play.Logged("[games] show all leaderboards"));
		// With 1000 coins, continuing removes the board.
		FileManager.writeCoinCount(1000);
		gm.pushedContinueGame();
		Assert.Null(Play.Find("Rankingboard"));
	}

	[Fact]
	public void NoBoardWhenNotSignedIn()
	{
		// When not signed in, game over shows neither the rank label nor the board.
		Over(false);
		Assert.True(Play.Logged("GAME OVER!!!!!"));
		Assert.Null(Play.Find("MyRankingLabel"));
		Assert.Null(Play.Find("Rankingboard"));
	}
}
