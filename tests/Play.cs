// Test helper: a fresh engine with the player's scenes, a temporary save folder and a fixed Random seed.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static bool registered;

	public static void Fresh(string scene = null, string saveDir = null)
	{
		if (!registered) { Scenes.Register(); registered = true; }
		Engine.Echo = Environment.GetEnvironmentVariable("BOXGAME_ECHO") == "1";
		Engine.Reset();
		MyShared.single = null;
		GoogleGamesBinding.Reset();
		GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.Normal;
		Application.persistentDataPath = saveDir ?? Path.Combine(Path.GetTempPath(), "boxgame-" + Guid.NewGuid().ToString("N"));
		UnityEngine.Random.seed = 7;
		if (scene != null) Engine.LoadScene(scene);
	}

	public static void Do(params string[] lines) { foreach (string l in lines) Commands.Execute(l); }
	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }
	public static bool Logged(string part) { return Engine.Log.Any(l => l.Contains(part)); }
	public static int Count(string part) { return Engine.Log.Count(l => l.Contains(part)); }
	public static int Objects<T>() where T : Component { return Engine.AllObjects().Count(o => o.GetComponent<T>() != null); }
	public static string Tail() { return string.Join("\n", Engine.Log.Skip(Math.Max(0, Engine.Log.Count - 40)).Where(l => !l.StartsWith("[audio]"))); }
	public static void NoErrors() { Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors)); }

	public static GameManager Game(int coins = 0, GlobalHeader.CharacterType type = GlobalHeader.CharacterType.OneHandAttack, GlobalHeader.BoxKindOf box = GlobalHeader.BoxKindOf.BaseBoxSmall)
	{
		Play.Fresh();
		FileManager.writeCoinCount(coins);
		MyShared.shared().characterType = type;
		MyShared.shared().boxKindOf = box;
		Engine.LoadScene("GameScene1");
		Play.Do("wait 0.1");
		return GameManager.GetGameManager_cp();
	}

	// Takes the wave away so that a test meets only the monsters it places.
	public static void Quiet()
	{
		foreach (GameObject o in Engine.AllObjects())
			if (o.GetComponent<Pump>() != null || o.GetComponent<Monster>() != null || o.GetComponent<InstanceItem>() != null || o.GetComponent<Effect_Swarm>() != null || o.GetComponent<Coin>() != null)
				UnityEngine.Object.Destroy(o);
		Play.Do("wait 0.05");
	}

	// A walking GreenHead just behind the character, where its body (not its weapon) meets it.
	public static Monster MonsterBehind(GameManager gm, string name = "GreenHead")
	{
		GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Monsters/" + name)) as GameObject;
		Play.Do("wait 0.02");
		Monster m = obj.GetComponent<Monster>();
		m.stateOfMonster = Monster.StateOfMonster.Walking;
		m.isCollisionAvailable = true;
		Transform c = gm.cp_character.transform;
		obj.transform.position = new Vector3(c.position.x - 45 * c.localScale.x * -1, c.position.y - 20, -8);
		return m;
	}

	// The game a few seconds after its start, the wave taken away.
	public static GameManager Playing(int coins = 0)
	{
		GameManager gm = Game(coins);
		Do("wait 3.6");
		Quiet();
		return gm;
	}

	// A monster's hit when the energy bar is almost empty: game over.
	public static void HitToGameOver(GameManager gm, int energyLeft)
	{
		gm.cp_interfaceGUI.SetEnergybar(500, energyLeft);
		MonsterBehind(gm);
		Do("wait 0.1");
	}
}
