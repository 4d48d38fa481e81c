using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
	static GameManager AtBoss(GlobalHeader.StageKindOf stageBefore)
	{
		Play.Fresh();
		MyShared.shared().stageKindOf = stageBefore;
		Engine.LoadScene("GameScene1");
		Play.Do("wait 3.6");
		GameTests.Quiet();
		foreach (GameObject o in Engine.AllObjects()) if (o.GetComponent<PumpingMachine>() != null) Object.Destroy(o);
		GameManager gm = GameManager.GetGameManager_cp();
		gm.PumpingDelegateWhenFinishPumping();
		return gm;
	}

	static void Survive(GameManager gm, int seconds)
	{
		for (int i = 0; i < seconds; i++) { Play.Do("wait 1"); gm.AddEnergy(100000); }
	}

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
		Assert.True(Play.Logged("plays once alarm"), Play.Tail());
		Assert.True(Play.Logged("plays boss_music"));
		Assert.NotNull(Play.Find(boss + "(Clone)"));
		bool seen = false;
		for (int i = 0; i < 40 && !seen; i++) { Survive(gm, 1); seen = Engine.AllObjects().Any(o => o.name == attack + "(Clone)" && o.activeInHierarchy); }
		Assert.True(seen, attack + "\n" + Play.Tail());
		Play.NoErrors();
	}
}
