/*
 * Runs the game scene to check monster waves, the shop man's visits, stage-specific spawns,
 * monster movement, collisions, kill rewards, fever and pick-up items. Started stores the stage
 * before loading the scene and returns the game manager after one short wait. Survive advances
 * time in one-second steps, topping energy up after each step so the character lives through long
 * waits. Live counts clones of a prefab by exact name. Most checks use logged lines, label text
 * and the false value that destroyed Unity objects take.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests
{
	static GameManager Started(GlobalHeader.StageKindOf before = GlobalHeader.StageKindOf.None)
	{
		Play.Fresh();
		MyShared.shared().stageKindOf = before;
		Engine.LoadScene("GameScene1");
		Play.Do("wait 0.1");
		GameManager gm = GameManager.GetGameManager_cp();
		return gm;
	}

	// Lets the wave run while the character's energy is kept up.
	static void Survive(GameManager gm, int seconds)
	{
		for (int i = 0; i < seconds; i++) { Play.Do("wait 1"); gm.AddEnergy(100000); }
	}

	/// <summary>
	/// Only objects named exactly "&lt;prefab&gt;(Clone)" are counted.
	/// </summary>
	static int Live(string prefab) { return Engine.AllObjects().Count(o => o.name == prefab + "(Clone)"); }

	[Fact]
	public void ForestWaveSpawnsThenCallsTheBoss()
	{
		// At 5 s only green heads are live. By 16 s yellow heads have appeared or something has
		// been killed. By 136 s the pumping phase has ended with no pump or pumping machine left.
		// One bomb set by hand and used with LeftAlt then kills everything, which leads to
		// BossReady and the boss label.
		GameManager gm = Started();
		Survive(gm, 5);
		Assert.True(Live("GreenHead") > 0);
		Assert.Equal(0, Live("YellowHead"));
		Survive(gm, 11);
		Assert.True(Live("YellowHead") > 0 || gm.monsterKillCountOneGame > 0);
		Survive(gm, 120);
		Assert.True(Play.Logged("Pumping END!!!"), Play.Tail());
		Assert.Null(GameObject.FindWithTag("PUMPING_MACHINE"));
		Assert.DoesNotContain(Engine.AllObjects(), o => o.GetComponent<Pump>() != null);
		gm.countOfBomb = 1;
		Play.Do("key LeftAlt", "wait 3");
		Assert.True(Play.Logged("All Monsters DEATH!!!!!!!!"));
		Assert.Equal(GlobalHeader.StateOfGame.BossReady, MyShared.shared().stateOfGame);
		Assert.Contains(Engine.AllObjects(), o => o.GetComponent<UILabel>() != null && o.GetComponent<UILabel>().text == "[FF0000]B O S S !");
		Play.NoErrors();
	}

	[Fact]
	public void ShopManComesEveryFortySeconds()
	{
		// With its collider off, the character cannot touch the shop man. He stands there at the
		// start, has left by 11 s, and is back by 41 s.
		Started(GlobalHeader.StageKindOf.Forest).cp_character.collider.enabled = false;
		Assert.True(Play.Find("ShopMan") != null);
		Play.Do("wait 11");
		Assert.Null(Play.Find("ShopMan"));
		Play.Do("wait 30");
		Assert.True(Play.Find("ShopMan") != null, Play.Tail());
	}

	[Theory]
	[InlineData(GlobalHeader.StageKindOf.Forest, "SnowMungchi")]
	[InlineData(GlobalHeader.StageKindOf.Snow, "RockThrowMon")]
	[InlineData(GlobalHeader.StageKindOf.Desert, "IronPinPanelObstacle")]
	[InlineData(GlobalHeader.StageKindOf.Machine, "BlackCircle")]
	public void EachStageHasItsWave(GlobalHeader.StageKindOf before, string oneOfIts)
	{
		// Each stage stored before the load is paired with one object that must appear within 120
		// one-second steps; the loop stops as soon as it is seen.
		GameManager gm = Started(before);
		bool seen = false;
		Transform c = gm.cp_character.transform;
		// The character is kept mid-field so that its weapon does not kill what comes in at the edges.
		for (int i = 0; i < 120 && !seen; i++) { Survive(gm, 1); seen = Live(oneOfIts) > 0; c.position = new Vector3(480, c.position.y, c.position.z); }
		Assert.True(seen, oneOfIts + Play.Tail());
		Play.NoErrors();
	}

	static readonly string[] monsters = { "GreenHead", "YellowHead", "RedHead", "GreenOctopus", "RedOctopus", "GreenWorm", "PurpleJumpMon",
		"SkinCannon", "FlySlime", "SnowMungchi", "RockThrowMon", "ToothGolem", "FlyZombie", "LegFish", "CrazyDog", "DrillMan", "RobotChild", "Baloon", "BlackCircle" };

	// What a monster's script fires or spawns.
	static readonly System.Collections.Generic.Dictionary<string, string> shots = new System.Collections.Generic.Dictionary<string, string> {
		{ "SkinCannon", "Bullet_SkinCannon" }, { "RockThrowMon", "Bullet_Rock" }, { "Baloon", "Bullet_Star" }, { "FlyZombie", "LegFish" } };

	[Fact]
	public void EveryMonsterEntersThePlayAreaAndMoves()
	{
		foreach (string name in monsters)
		{
			// Each monster gets a fresh scene. The character cannot collide or attack, so the
			// monster is left to move on its own.
			GameManager gm = Started();
			Play.Do("wait 3.6");
			Play.Quiet();
			gm.cp_character.collider.enabled = false;
			gm.cp_character.cp_weaponRight.SetIsCanAttack(false);
			GameObject m = Object.Instantiate(Resources.Load("Prefabs/Monsters/" + name)) as GameObject;
			// This monster is put by hand at the top centre of the field and into its Falling
			// state.
			if (name == "LegFish")
			{
				m.transform.position = new Vector3(480, 480, -8);
				m.SendMessage("ChangeState", Monster.StateOfMonster.Falling);
			}
			// A monster with no entry in shots counts as having shot from the start.
			bool inside = false, moved = false, shot = !shots.ContainsKey(name);
			Vector3 last = Vector3.zero;
			// Up to 130 steps of 0.1 s (13 s), ending early if the monster is destroyed. For
			// CrazyDog its dog part is tracked. "inside" means x between 0 and 960 and y between
			// 150 and 700, and "moved" needs a change of position after the monster has been
			// inside.
			for (int i = 0; i < 130 && m; i++)
			{
				Play.Do("wait 0.1");
				shot |= shots.ContainsKey(name) && Live(shots[name]) > 0;
				if (!m) break;
				Vector3 p = m.GetComponent<Monster>() is CrazyDog ? ((CrazyDog)m.GetComponent<Monster>()).cp_dog.transform.position : m.transform.position;
				if (p.x > 0 && p.x < 960 && p.y > 150 && p.y < 700) inside = true;
				if (i > 0 && inside && p != last) moved = true;
				last = p;
			}
			Assert.True(inside && moved && shot, name);
			Play.NoErrors();
		}
	}

	[Theory]
	[InlineData("GreenOctopus")]
	[InlineData("RedOctopus")]
	public void FallingMonstersDropFromAboveTheScreen(string name)
	{
		GameManager gm = Play.Playing();
		Transform c = gm.cp_character.transform;
		// Walk speed 0 keeps the character under the spot where the monster is placed.
		gm.cp_character.speedOfWalk = 0;
		GameObject o = Object.Instantiate(Resources.Load("Prefabs/Monsters/" + name)) as GameObject;
		Play.Do("wait 0.02");
		o.transform.position = new Vector3(c.position.x, 270, -8);
		Play.Do("wait 1");
		// One second later the Sprite child is above y 640, the monster is alive and energy is
		// untouched. After 1.6 s more, either the monster is gone or energy has dropped.
		Assert.True(o.transform.FindChild("Sprite").position.y > 640);
		Assert.True(o);
		Assert.Equal("500/500", Play.Label("EnergyLabel"));
		Play.Do("wait 1.6");
		Assert.True(!o || Play.Label("EnergyLabel") != "500/500");
	}

	[Fact]
	public void AMonsterMadeInAFrameHurtsNobodyBeforeItsStartPlacesIt()
	{
		GameManager gm = Play.Playing();
		gm.cp_character.transform.position = new Vector3(480, 350, gm.cp_character.transform.position.z);
		GameObject o = null;
		// The monster is created inside a single frame with the character at (480, 350). No
		// collision or vibration may be logged before its Start has placed it.
		Engine.Frame(() => o = Object.Instantiate(Resources.Load("Prefabs/Monsters/SnowMungchi")) as GameObject);
		Assert.False(Play.Logged("Monster Collision!") || Play.Logged("Vibrate"), Play.Tail());
		Assert.True(o);
	}

	[Theory]
	[InlineData("Monsters/GreenHead")]
	[InlineData("Obstacles/BlackBar")]
	[InlineData("Bullets/Bullet_Rock")]
	public void MonstersObstaclesAndBulletsHurtOnTouch(string prefab)
	{
		GameManager gm = Play.Playing();
		gm.cp_interfaceGUI.SetEnergybar(500, 500);
		Transform c = gm.cp_character.transform;
		GameObject o = Object.Instantiate(Resources.Load("Prefabs/" + prefab)) as GameObject;
		Play.Do("wait 0.02");
		// Collision is switched on, and every tween is stopped so nothing moves the object away.
		// It is then put 30 right of and 20 below the character, and 0.05 s is enough to cost
		// energy.
		if (o.GetComponent<Monster>() != null) o.GetComponent<Monster>().isCollisionAvailable = true;
		iTween.Stop(o);
		Holoville.HOTween.HOTween.Kill();
		o.transform.position = c.position + new Vector3(30, -20, 0);
		Play.Do("wait 0.05");
		Assert.NotEqual("500/500", Play.Label("EnergyLabel"));
	}

	[Fact]
	public void WeaponKillsGiveExpCoinsAndCombos()
	{
		GameManager gm = Play.Playing();
		Transform c = gm.cp_character.transform;
		for (int i = 0; i < 3; i++)
		{
			Monster m = Play.MonsterBehind(gm);
			// A monster 60 to the left and 20 below the character is killed by the weapon within
			// 0.2 s.
			m.transform.position = c.position + new Vector3(-60, -20, 0);
			Play.Do("wait 0.2");
			Assert.False(m);
		}
		Assert.Equal(3, gm.monsterKillCountOneGame);
		// Each kill gives 10 exp and the third gives 2 more. After three kills the combo label
		// reads 2.
		Assert.Equal(10 + 10 + (10 + 2), gm.cp_character.expCurrentValue);
		Assert.Equal("2 [FFFFFF]COMBO", Play.Label("ComboLabel"));
		Play.Quiet();
		Monster guarded = Play.MonsterBehind(gm);
		// A monster with isMujuk set must survive the same hit.
		guarded.isMujuk = true;
		guarded.transform.position = c.position + new Vector3(-60, -20, 0);
		Play.Do("wait 0.2");
		Assert.True(guarded, Play.Tail());
	}

	[Fact]
	public void FeverEveryTwentiethCombo()
	{
		GameManager gm = Play.Playing();
		float speed = gm.cp_character.speedOfWalk;
		// 21 kills go straight through monsterKill. Fever raises music pitch to 1.6, adds 200 to
		// walk speed, and shows a flag and a label.
		for (int i = 0; i < 21; i++) gm.monsterKill(Play.MonsterBehind(gm).gameObject);
		Assert.True(gm.isFeverTime, Play.Tail());
		Assert.Equal(1.6f, gm.cp_soundManagerBackground.audio.pitch, 3);
		Assert.Equal(speed + 200, gm.cp_character.speedOfWalk);
		Assert.NotNull(Play.Find("FeverFlag"));
		Assert.Contains(Engine.AllObjects(), o => o.GetComponent<UILabel>() != null && o.GetComponent<UILabel>().text == "SPEED X 2\nEXP X 2");
		Play.Do("wait 2");
		Assert.True(Play.Logged("plays fever"));
		// After 16 s in all, fever has ended, and walk speed and pitch are back to their starting
		// values.
		Play.Do("wait 14");
		Assert.False(gm.isFeverTime);
		Assert.Equal(speed, gm.cp_character.speedOfWalk);
		Assert.Equal(1, gm.cp_soundManagerBackground.audio.pitch);
	}

	[Fact]
	public void InstanceItems()
	{
		GameManager gm = Play.Playing();
		Transform c = gm.cp_character.transform;
		// The bar and character are set to 500 of 1000, so the energy item's gain shows as
		// 700/1000 (200 added).
		gm.cp_interfaceGUI.SetEnergybar(1000, 500);
		gm.cp_character.energyMax = 1000;
		gm.cp_character.energyCurrent = 500;
		Object.Instantiate(Resources.Load("Prefabs/InstanceItems/InstanceItem_Energy"), c.position, Quaternion.identity);
		Play.Do("wait 0.05");
		Assert.Equal("700/1000", Play.Label("EnergyLabel"));

		Play.Do("wait 1.2");
		Monster far = Play.MonsterBehind(gm);
		// The monster goes to the side away from the character: x 100 when the character is right
		// of 480, otherwise 860. The lightning item must still kill it, counting one kill.
		far.transform.position = new Vector3(c.position.x > 480 ? 100 : 860, 270, -8);
		Object.Instantiate(Resources.Load("Prefabs/InstanceItems/InstanceItem_Lightning"), c.position, Quaternion.identity);
		Play.Do("wait 0.2");
		Assert.False(far, Play.Tail());
		Assert.Equal(1, gm.monsterKillCountOneGame);

		Play.Do("wait 1.2");
		Object.Instantiate(Resources.Load("Prefabs/InstanceItems/InstanceItem_Swarm"), c.position, Quaternion.identity);
		Play.Do("wait 0.1");
		GameObject swarm = Play.Find("Effect_Swarm(Clone)");
		Monster touched = Play.MonsterBehind(gm);
		// A monster moved onto the swarm effect dies within 0.3 s. The effect is gone 12.5 s
		// later.
		touched.transform.position = swarm.transform.position;
		Play.Do("wait 0.3");
		Assert.False(touched, Play.Tail());
		Play.Do("wait 12.5");
		Assert.Null(Play.Find("Effect_Swarm(Clone)"));
	}

	[Fact]
	public void SpikeShoesKillFromAJump()
	{
		GameManager gm = Play.Playing();
		gm.cp_character.SetSpikeShoes();
		Transform c = gm.cp_character.transform;
		// The character faces right and then stands still; the jump lasts long enough for a
		// monster placed under it at y 270 to be crushed by the shoes within 1.5 s.
		gm.cp_character.rightMove();
		gm.cp_character.speedOfWalk = 0;
		Play.Do("key Space", "wait 0.5");
		Monster m = Play.MonsterBehind(gm);
		m.transform.position = new Vector3(c.position.x, 270, -8);
		Play.Do("wait 1.5");
		Assert.False(m);
		Assert.Equal(1, gm.monsterKillCountOneGame);
		Assert.True(Play.Logged("Spike Shoes Collision Monster!"), Play.Tail());
	}
}
