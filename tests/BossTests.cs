/*
 * Drives GameScene1 into each boss fight and checks the entrance, the attacks, the hits and what
 * follows a kill. AtBoss resets the engine, sets the stage played before, lets the opening run,
 * clears the wave and the pumping machines, and calls the pumping-finished delegate, after which
 * the tests expect the next boss. Survive advances time one second at a time and tops energy up
 * after each. BossOnTheWeapon parks the boss against the stopped character, so the next frame's
 * collision lands a hit. The shared object, the save folder and the engine log are all reset by
 * Play.Fresh.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
	/// <summary>
	/// The stage kind must be set on the fresh shared object before the scene loads, and the 3.6 s
	/// wait lets the opening run before Quiet removes the wave.
	/// </summary>
	static GameManager AtBoss(GlobalHeader.StageKindOf stageBefore)
	{
		Play.Fresh();
		MyShared.shared().stageKindOf = stageBefore;
		Engine.LoadScene("GameScene1");
		Play.Do("wait 3.6");
		Play.Quiet();
		// Quiet removes pumps, monsters, items, swarms and coins but not pumping machines, so
		// those are destroyed here. The finish delegate is then called directly rather than waited
		// for.
		foreach (GameObject o in Engine.AllObjects()) if (o.GetComponent<PumpingMachine>() != null) Object.Destroy(o);
		GameManager gm = GameManager.GetGameManager_cp();
		gm.PumpingDelegateWhenFinishPumping();
		return gm;
	}

	/// <summary>
	/// The AddEnergy(100000) after each one-second wait keeps boss attacks from ending the game
	/// during long waits; Survive(gm, 3) is three waits with three top-ups.
	/// </summary>
	static void Survive(GameManager gm, int seconds)
	{
		for (int i = 0; i < seconds; i++) { Play.Do("wait 1"); gm.AddEnergy(100000); }
	}

	/// <summary>
	/// Each row pairs the stage played before with the boss expected next and the name of an object
	/// one of its attacks spawns; after Desert, for example, MachineBoss must appear and a
	/// Bullet_RedBall clone must show.
	/// </summary>
	[Theory]
	[InlineData(GlobalHeader.StageKindOf.Mystery, "PlantzBoss", "Bullet_Seed")]
	[InlineData(GlobalHeader.StageKindOf.Forest, "SnowBoss", "Bullet_IcePin")]
	[InlineData(GlobalHeader.StageKindOf.Snow, "DesertBoss", "Bullet_FallingRock")]
	[InlineData(GlobalHeader.StageKindOf.Desert, "MachineBoss", "Bullet_RedBall")]
	[InlineData(GlobalHeader.StageKindOf.Machine, "MysteryBoss", "WhiteCircle")]
	public void BossComesAndFights(GlobalHeader.StageKindOf before, string boss, string attack)
	{
		GameManager gm = AtBoss(before);
		Survive(gm, 3);
		// The alarm and the boss music are expected within the first three seconds; on failure,
		// Tail prints the recent log.
		Assert.True(Play.Logged("plays once alarm"), Play.Tail());
		Assert.True(Play.Logged("plays boss_music"));
		Boss cp = Play.Find(boss + "(Clone)").GetComponent<Boss>();
		Assert.Equal(InfoTable.GetBossExp(cp.kindOf), cp.exp);
		bool seen = false;
		// Polls for up to 40 more seconds, one second per step, for a clone of the attack object;
		// an inactive clone does not count.
		for (int i = 0; i < 40 && !seen; i++) { Survive(gm, 1); seen = Engine.AllObjects().Any(o => o.name == attack + "(Clone)" && o.activeInHierarchy); }
		Assert.True(seen, attack + "\n" + Play.Tail());
		Play.NoErrors();
	}

	// Brings the boss onto the character's weapon, its shields aside.
	static GameObject BossOnTheWeapon(GameManager gm, string boss)
	{
		GameObject b = Play.Find(boss + "(Clone)");
		foreach (Shield s in b.GetComponentsInChildren<Shield>()) s.gameObject.SetActive(false);
		Boss cp = b.GetComponent<Boss>();
		// Clearing isMujuk and enabling collision let the hit register even during the entrance,
		// and stopping iTween keeps a running move from carrying the boss off the spot.
		cp.isMujuk = false;
		cp.isCollisionAvailable = true;
		// The character faces left and stands still, so the offset of -100 x and -20 y keeps the
		// boss on the weapon side while the frame runs.
		gm.cp_character.leftMove();
		gm.cp_character.speedOfWalk = 0;
		iTween.Stop(b);
		b.transform.position = gm.cp_character.transform.position + new Vector3(-100, -20, 0);
		return b;
	}

	[Fact]
	public void KillingTheBossClearsTheStage()
	{
		FileManager.writeBossKillCount(0);
		GameManager gm = AtBoss(GlobalHeader.StageKindOf.None);
		Survive(gm, 6);
		int before = gm.bossKillCountTotal;
		// A monster moved far off to (900, 270) must be deactivated by the kill, which shows that
		// the kill clears the other monsters as well.
		GameObject spared = Play.MonsterBehind(gm).gameObject;
		spared.transform.position = new Vector3(900, 270, -8);
		BossOnTheWeapon(gm, "PlantzBoss");
		Play.Do("wait 0.05");
		Assert.True(Play.Logged("Boss Kill!!!!!"), Play.Tail());
		Assert.Equal(before + 1, gm.bossKillCountTotal);
		Assert.Null(Play.Find("PlantzBoss(Clone)"));
		Assert.False(spared.activeSelf);
		Assert.NotNull(Play.Find("Effect_PlantzBossDeath(Clone)"));
		Assert.Equal(0.1f, Time.timeScale, 3);
		// After the kill, the clear letter appears within 3 s, the coin box within 3 more and a
		// 50-coin coin within 6 more. After 2 more the stage is Snow, with its background and a
		// new pumping machine, and "GAME START!" has been logged twice.
		Survive(gm, 3);
		Assert.NotNull(Play.Find("Effect_GameClearLetter(Clone)"));
		Survive(gm, 3);
		Assert.NotNull(GameObject.FindWithTag("COINBOX_PLANE"));
		Survive(gm, 6);
		Assert.Contains(Engine.AllObjects(), o => o.GetComponent<Coin>() != null && o.GetComponent<Coin>().countOfCoinContain == 50);
		Survive(gm, 2);
		Assert.Equal(GlobalHeader.StageKindOf.Snow, MyShared.shared().stageKindOf);
		Assert.NotNull(Play.Find("Background_Snow(Clone)"));
		Assert.NotNull(GameObject.FindWithTag("PUMPING_MACHINE"));
		Assert.Equal(2, Play.Count("GAME START!"));
		Play.NoErrors();
	}

	[Fact]
	public void TheMachineIsHitOnlyWhereItStands()
	{
		GameManager gm = AtBoss(GlobalHeader.StageKindOf.Desert);
		Survive(gm, 6);
		Boss boss = BossOnTheWeapon(gm, "MachineBoss").GetComponent<Boss>();
		Play.Do("wait 0.05");
		// A hit at the parking offset leaves countOfRemainDefence at 5, both right after arrival
		// and 20 s later. Only after the boss is shifted 400 to the right does a frame bring it
		// down to 4.
		Assert.Equal(5, boss.countOfRemainDefence);
		Survive(gm, 20);
		BossOnTheWeapon(gm, "MachineBoss");
		Play.Do("wait 0.05");
		Assert.Equal(5, boss.countOfRemainDefence);
		boss.transform.position += new Vector3(400, 0, 0);
		Play.Do("wait 0.05");
		Assert.Equal(4, boss.countOfRemainDefence);
	}

	[Fact]
	public void AfterTheMysteryStageTheRoundGoesUp()
	{
		GameManager gm = AtBoss(GlobalHeader.StageKindOf.Machine);
		Survive(gm, 14);
		GameObject boss = BossOnTheWeapon(gm, "MysteryBoss");
		// With the defence count set to 1, the single hit kills the boss. After 14 s the round
		// count is 2 and the stage is back to Forest, with the difficulty message shown.
		boss.GetComponent<Boss>().countOfRemainDefence = 1;
		Play.Do("wait 0.05");
		Assert.True(Play.Logged("Boss Kill!!!!!"), Play.Tail());
		Survive(gm, 14);
		Assert.Equal(2, MyShared.shared().rotationStageCount);
		Assert.Equal(GlobalHeader.StageKindOf.Forest, MyShared.shared().stageKindOf);
		Assert.NotNull(Play.Find("MessageDifficultyUp(Clone)"));
	}

	[Fact]
	public void AHitDuringTheMysteryEntranceStartsNoSecondRound()
	{
		GameManager gm = AtBoss(GlobalHeader.StageKindOf.Machine);
		// Polls in 0.1 s steps, for up to 10 s, until the MysteryBoss clone exists.
		for (int i = 0; i < 100 && Play.Find("MysteryBoss(Clone)") == null; i++) Play.Do("wait 0.1");
		Survive(gm, 5);
		GameObject boss = BossOnTheWeapon(gm, "MysteryBoss");
		Play.Do("wait 0.05");
		// After the hit frame the boss is moved to (0, 0, -5), off the weapon, so no further hits
		// land.
		boss.transform.position = new Vector3(0, 0, -5);
		Assert.True(Play.Logged("plays once monsterKill"));
		Survive(gm, 3);
		// For three seconds after the hit no WhiteCircle exists, yet one appears within two more,
		// so the attacks resume.
		Assert.DoesNotContain(Engine.AllObjects(), o => o.name == "WhiteCircle(Clone)");
		Survive(gm, 2);
		Assert.Contains(Engine.AllObjects(), o => o.name == "WhiteCircle(Clone)");
	}

	[Fact]
	public void KillCountsAreSavedAndUnlockAchievements()
	{
		Play.Fresh();
		// Saved counts of 999 and 4 mean that one monster kill reaches 1000 and one boss kill
		// reaches 5; these are expected to unlock achievements 1 and 4.
		FileManager.writeMonsterKillCount(999);
		FileManager.writeBossKillCount(4);
		Engine.LoadScene("GameScene1");
		Play.Do("wait 3.6");
		Play.Quiet();
		GameManager gm = GameManager.GetGameManager_cp();
		gm.monsterKill(Play.MonsterBehind(gm).gameObject);
		Assert.True(Play.Logged("[games] unlock achievement YOUR_ACHIEVEMENT_ID_1"));
		// The boss is summoned by starting the bossReady coroutine by name, with Plantz as its
		// argument.
		gm.StartCoroutine("bossReady", GlobalHeader.BossKindOf.Plantz);
		Survive(gm, 6);
		BossOnTheWeapon(gm, "PlantzBoss");
		Play.Do("wait 0.05");
		Assert.True(Play.Logged("[games] unlock achievement YOUR_ACHIEVEMENT_ID_4"));
		Survive(gm, 14);
		// Leaving through the pause menu's title button writes the counts, which are then read
		// back from the save as 1000 and 5.
		Play.Do("click PauseButton", "click PauseTitleButton");
		Assert.Equal(1000, FileManager.readMonsterKillCount());
		Assert.Equal(5, FileManager.readBossKillCount());
	}
}
