/*
 * Covers play in GameScene1: the start, movement, damage, the shield, game over and continue,
 * level up, coins, pause, the FPS label and sound. Most tests begin through Play.Game, which
 * writes coins and picks a type and box before loading, or Play.Playing, which also waits 3.6 s
 * and removes the wave. Play.MonsterBehind puts a monster's body on the character a frame later,
 * and HitToGameOver does the same with a nearly empty energy bar.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void GameStarts()
	{
		GameManager gm = Play.Game(37, GlobalHeader.CharacterType.TwoHandAttack, GlobalHeader.BoxKindOf.PinkHeart);
		Character c = gm.cp_character;
		Assert.NotNull(Play.Find("Background_Forest(Clone)"));
		Assert.Equal(new Vector3(480, 320, -10), c.transform.position);
		Assert.Equal("BoxPinkHeart(Clone)", c.transform.FindChild("BoxAnchor").GetChild(0).name);
		Assert.Equal(GlobalHeader.WeaponKindOf.Hand, c.cp_weaponRight.kindOf);
		Assert.NotNull(c.cp_weaponLeft);
		// A two-hand character with PinkHeart is expected to have energyMax 500 + 2 × 150 = 800,
		// shown as "800/800".
		Assert.Equal(500 + 2 * 150, c.energyMax);
		Assert.Equal("800/800", Play.Label("EnergyLabel"));
		Assert.Equal("Lv 1", Play.Label("LevelLabel"));
		Assert.Equal("0 / 50", Play.Label("ExpLabel"));
		Assert.Equal("X 37", Play.Label("CoinCountLabel"));
		Assert.NotNull(Play.Find("MessageWhenGameStart(Clone)"));
		// At 3 s "SAVED GAME" shows at the center, and at 3.3 s the tutorial panel is mid-fade
		// with alpha between 0.5 and 0.8. By 4.0 s the start message is gone, "GAME START!" is
		// logged and the character has already moved left of 480.
		Play.Do("wait 3");
		Assert.Equal("SAVED GAME", Play.Label("CautionLabel(Clone)"));
		Assert.Equal(Vector3.zero, Play.Find("CautionLabel(Clone)").transform.localPosition);
		Play.Do("wait 0.3");
		Assert.InRange(Play.Find("TutorialPanel").GetComponent<UIPanel>().alpha, 0.5f, 0.8f);
		Play.Do("wait 0.7");
		Assert.Null(Play.Find("MessageWhenGameStart(Clone)"));
		Assert.True(Play.Logged("GAME START!"));
		Assert.True(c.transform.position.x < 480);
		Play.NoErrors();
	}

	[Fact]
	public void MoveAndJump()
	{
		GameManager gm = Play.Game();
		Character c = gm.cp_character;
		Play.Do("key RightArrow");
		// Input before play starts is ignored, so the direction stays Stop.
		Assert.Equal(Character.DirectionCharacter.Stop, c.direction);
		Play.Do("wait 3.5");
		Play.Quiet();
		Play.Do("key RightArrow", "wait 0.5");
		float x = c.transform.position.x;
		Assert.Equal(Character.DirectionCharacter.Right, c.direction);
		Play.Do("wait 0.5");
		// Walking right for 0.5 s moves the character more than 60. A jump from the ground at 320
		// is between 500 and 621 after 0.4 s and back at 320 after 1.5 s.
		Assert.True(c.transform.position.x > x + 60);
		Play.Do("key Space", "wait 0.4");
		Assert.True(c.transform.position.y > 500 && c.transform.position.y <= 621);
		Play.Do("wait 1.5");
		Assert.Equal(320, c.transform.position.y);
		Play.Do("wait 4");
		// After 4 more seconds of walking, x has settled at 920.
		Assert.Equal(920, c.transform.position.x);
		Play.Do("touch LeftButton", "wait 0.2");
		Assert.Equal(Character.DirectionCharacter.Left, c.direction);
		Play.Do("touch JumpButton");
		Assert.Equal(Character.JumpState.Up, c.jumpState);
		// A stun makes the arrow key ineffective, so the direction goes back to Stop.
		c.stun();
		Play.Do("key RightArrow");
		Assert.Equal(Character.DirectionCharacter.Stop, c.direction);
	}

	[Fact]
	public void DamageFromAMonster()
	{
		GameManager gm = Play.Playing();
		Monster m = Play.MonsterBehind(gm);
		Play.Do("wait 0.05");
		// Damage is attackPower less defence/10 of it, truncated: attack 20 with defence 2 gives
		// 20 - 4 = 16, shown as "484/500".
		int damage = (int)(m.attackPower - gm.cp_character.defence / 10.0f * m.attackPower);
		Assert.Equal((500 - damage) + "/500", Play.Label("EnergyLabel"));
		Assert.True(Play.Logged("Handheld.Vibrate"));
		Assert.Equal("-" + damage, Play.Label("EffectLetter(Clone)"));
		// After the hit the collider is off and the character blinks in MujukBlink; 1.1 s later
		// the collider is on again.
		Assert.False(gm.cp_character.collider.enabled);
		Assert.Equal(Character.StateOfCharacter.MujukBlink, gm.cp_character.stateOfCharacter);
		Play.Do("wait 1.1");
		Assert.True(gm.cp_character.collider.enabled);
	}

	[Fact]
	public void DamageIsScaledByTheRoundAndTakenByTheShield()
	{
		GameManager gm = Play.Game();
		MyShared.shared().isVibrateUse = false;
		// Round 4 doubles the damage (the × 2f), and the enabled shield takes it. Energy stays at
		// 500 and the shield slider reads 1 - damage/500, with no vibration logged because
		// vibration is off.
		MyShared.shared().rotationStageCount = 4;
		Play.Do("wait 3.6");
		Play.Quiet();
		gm.ShieldEnergyEnable();
		Monster m = Play.MonsterBehind(gm);
		Play.Do("wait 0.05");
		int damage = (int)((int)(m.attackPower - gm.cp_character.defence / 10.0f * m.attackPower) * 2f);
		Assert.Equal("500/500", Play.Label("EnergyLabel"));
		Assert.Equal(1 - damage / 500f, gm.cp_interfaceGUI.cp_shieldBar.sliderValue, 3);
		Assert.Equal(500, gm.cp_character.energyCurrent);
		Assert.False(Play.Logged("Handheld.Vibrate"));
		// Three more hits, 1.2 s apart, use up the shield, which turns isEnergyShieldUsing off and
		// removes the bar.
		for (int i = 0; i < 3; i++) { Play.Do("wait 1.2"); Play.MonsterBehind(gm); Play.Do("wait 0.05"); }
		Assert.False(gm.cp_character.isEnergyShieldUsing);
		Assert.Null(Play.Find("ShieldBar"));
	}

	[Fact]
	public void GameOverAndContinue()
	{
		GameManager gm = Play.Playing(150);
		// Game over sets timeScale to 0 and stops the music. The first continue costs 100, leaving
		// 50 coins, and restores time and full energy. The second costs 200 and fails with a
		// popup, and declining shows the level labels.
		Play.HitToGameOver(gm, 10);
		Assert.True(Play.Logged("GAME OVER!!!!!"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Logged("stops game_music"));
		Assert.Equal("X 100", Play.Label("SpendCoinCountLabel"));
		Play.Do("click ContinueYesButton", "wait 0.1");
		Assert.Equal(50, FileManager.readCoinCount());
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("500/500", Play.Label("EnergyLabel"));
		Assert.Null(Play.Find("GameoverBox(Clone)"));
		Assert.Equal(500, gm.cp_character.energyCurrent);
		Play.Do("wait 2.5");
		Play.HitToGameOver(gm, 10);
		Assert.Equal("X 200", Play.Label("SpendCoinCountLabel"));
		Play.Do("click ContinueYesButton");
		Assert.Equal("Shorts of coins", Play.Label("PopupMessage"));
		Play.Do("click PopupOkButton", "click ContinueNoButton");
		Assert.Equal("LEVEL : 1", Play.Label("CharacterLabel"));
		Assert.Equal("HI LEVEL : 0", Play.Label("CharacterMaxLabel"));
	}

	[Fact]
	public void AClickInTheFrameTheGameOverBoxAppears()
	{
		GameManager gm = Play.Playing();
		gm.cp_interfaceGUI.SetEnergybar(500, 10);
		Play.MonsterBehind(gm);
		while (Play.Find("GameoverBox(Clone)") == null) Play.Do("wait 0.01");
		Play.Do("click ContinueNoButton");
		Assert.Equal("LEVEL : 1", Play.Label("CharacterLabel"));
	}

	[Fact]
	public void LevelUp()
	{
		GameManager gm = Play.Playing();
		Character c = gm.cp_character;
		// Level 7 with one exp short: a single kill gives Lv 8, a next-level need of 600, exp 0
		// and energyMax 520. It saves 8 as the max level, submits score 8, logs the mission line
		// and slows time to 0.1 for less than 0.6 s.
		c.levelOfCharacter = 7;
		c.expCurrentValue = c.expNextLevelNeedValue - 1;
		gm.monsterKill(Play.MonsterBehind(gm).gameObject);
		Assert.Equal("Lv 8", Play.Label("LevelLabel"));
		Assert.Equal(600, c.expNextLevelNeedValue);
		Assert.Equal(0, c.expCurrentValue);
		Assert.Equal(520, c.energyMax);
		Assert.Equal("520/520", Play.Label("EnergyLabel"));
		Assert.Equal(8, FileManager.readCharacterMAXLevel());
		Assert.True(Play.Logged("[games] submit score 8"));
		Assert.True(Play.Logged("[giftiz] mission complete"));
		Assert.Equal(0.1f, Time.timeScale, 3);
		Play.Do("wait 0.6");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CoinsAreCountedAndSaved()
	{
		GameManager gm = Play.Playing(5);
		Transform c = gm.cp_character.transform;
		// The coin spawns 40 below the character and holds 10. One frame later the label reads 15
		// while the save still holds 5, and the save reaches 15 only when leaving through the
		// pause menu, which also clears the unusual-exit flag.
		GameObject coin = Object.Instantiate(Resources.Load("Prefabs/Coin/Coin"), c.position + new Vector3(0, -40, 0), Quaternion.identity) as GameObject;
		coin.SendMessage("SetCoinCount", 10);
		Play.Do("wait 0.05");
		Assert.Equal("X 15", Play.Label("CoinCountLabel"));
		Assert.Equal(5, FileManager.readCoinCount());
		Play.Do("click PauseButton", "click PauseTitleButton", "wait 0.1");
		Assert.Equal("TitleScene", Engine.SceneName);
		Assert.Equal(15, FileManager.readCoinCount());
		Assert.False(FileManager.ReadIsUnusualPowerExit());
	}

	[Fact]
	public void PauseCloseAndRestart()
	{
		GameManager gm = Play.Game();
		Play.Do("wait 3.6", "click PauseButton", "wait 1");
		// Pausing sets timeScale to 0, and the character's x stays unchanged for a second. Closing
		// restores time, and restarting resets the stage from Desert to Forest.
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.FindWithTag("GAMEPAUSEBOX"));
		float x = gm.cp_character.transform.position.x;
		Play.Do("wait 1");
		Assert.Equal(x, gm.cp_character.transform.position.x);
		Play.Do("click PauseCloseButton", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.FindWithTag("GAMEPAUSEBOX"));
		MyShared.shared().stageKindOf = GlobalHeader.StageKindOf.Desert;
		Play.Do("click PauseButton", "click PauseRestartButton", "wait 0.1");
		Assert.Equal(GlobalHeader.StageKindOf.Forest, MyShared.shared().stageKindOf);
		Assert.NotNull(Play.Find("Background_Forest(Clone)"));
	}

	[Fact]
	public void FpsLabel()
	{
		Play.Game();
		Play.Do("wait 0.6");
		// After 0.6 s the label reads 60.00 FPS.
		Assert.Equal("60.00 FPS", Play.Label("FPSLabel"));
	}

	[Fact]
	public void SoundOffSilencesTheGame()
	{
		Play.Fresh();
		// Sound is turned off on the shared object before the scene loads, so no "[audio]" line is
		// logged through the start and a jump.
		MyShared.shared().isSoundEnable = false;
		Engine.LoadScene("GameScene1");
		Play.Do("wait 5", "key Space", "wait 1");
		Assert.False(Play.Logged("[audio]"));
	}
}
