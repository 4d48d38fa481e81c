// Unity's part for the game scene's prefabs: the character, weapons, backgrounds, coin, GUI boxes, messages,
// effects and the pumping machine.
using UnityEngine;

public static partial class Prefabs
{
	static void RegisterGame()
	{
		Engine.RegisterPrefab("Prefabs/Characters/Character", Character);
		// Each name is both the path and a WeaponKindOf member name, so the enum needs a member
		// spelled Paru here, unlike the shop row that maps Paru to Parru.
		foreach (string weapon in new[] { "Hand", "CutterKnife", "Hammer", "Pung", "Paru", "GoldBat", "Chicken" })
		{
			string w = weapon;
			Engine.RegisterPrefab("Prefabs/Weapons/" + w, () =>
			{
				Weapon cp = Build.Add<Weapon>(w);
				// The name is parsed inside the factory, so a name with no enum member throws only
				// when that weapon is built.
				cp.kindOf = (GlobalHeader.WeaponKindOf)System.Enum.Parse(typeof(GlobalHeader.WeaponKindOf), w);
				Build.Box(cp.gameObject, 60, 70, "WEAPON");
				return cp.gameObject;
			});
		}
		foreach (string stage in new[] { "Forest", "Snow", "Desert", "Iron", "Mystery" })
		{
			string s = stage;
			Engine.RegisterPrefab("Prefabs/Backgrounds/Background_" + s, () =>
			{
				// Backgrounds sit at z 100, farther from the camera at z -1000 than the z -8 used
				// by monsters, obstacles and bullets.
				GameObject root = Build.GO("Background_" + s, null, 480, 320, 100);
				Build.Add<tk2dSprite>("Sky", root);
				Build.Add<tk2dSprite>("Ground", root);
				return root;
			});
		}
		Engine.RegisterPrefab("Prefabs/Coin/Coin", Coin);
		Engine.RegisterPrefab("Prefabs/GUI/GameoverBox", GameoverBox);
		Engine.RegisterPrefab("Prefabs/GUI/GamePauseBox", GamePauseBox);
		Engine.RegisterPrefab("Prefabs/CautionLabel/CautionLabel", () => Build.Label("CautionLabel", null).gameObject);
		Engine.RegisterPrefab("Prefabs/Messages/MessageWhenGameStart", () => StartMessage("MessageWhenGameStart"));
		Engine.RegisterPrefab("Prefabs/Messages/MessageWhenGameStart_kor", () => StartMessage("MessageWhenGameStart_kor"));
		foreach (string effect in new[] { "Effect_Levelup", "Effect_Thunder", "Effect_DirectionChangeForMonster", "Effect_MonsterKill2", "Effect_Plantz_Appear_Particle", "Effect_PlantzBossDeath" })
			Effect(effect, 1);
		Engine.RegisterPrefab("Prefabs/PumpingMachine/PumpingMachine", PumpingMachine);
		Engine.RegisterPrefab("Prefabs/PumpingMachine/Pump", () => Build.Add<Pump>("Pump").gameObject);
	}

	// An effect that removes itself once it has played.
	static void Effect(string name, float lifetime)
	{
		Engine.RegisterPrefab("Prefabs/Effects/" + name, () =>
		{
			ParticleAnimator p = Build.Add<ParticleAnimator>(name);
			p.lifetime = lifetime;
			return p.gameObject;
		});
	}

	static GameObject Character()
	{
		GameObject root = Build.GO("Character");
		Character c = Build.Add<Character>(root);
		Build.Box(root, 50, 90, "CHARACTER");
		// The walk clips loop at 0.6 s, rest loops at 1 s, and stun plays once.
		Build.Anim(root, "anim_character_onehand_walk", 0.6f, true);
		Build.Anim(root, "anim_character_onehand_rest", 1, true);
		Build.Anim(root, "anim_character_twohand_walk", 0.6f, true);
		Build.Anim(root, "anim_character_stun", 1, false);
		// This is set after Build.Anim has created the component; with autoplay off, no clip runs
		// until one is played.
		root.animation.playAutomatically = false;
		// The character's box anchor is 30 above its root; the choice screen's anchor is 40 above.
		Build.GO("BoxAnchor", root, 0, 30);
		GameObject body = Build.GO("Body", root);
		// The arms sit 35 to each side, with the right arm at -35, and the legs sit 10 to each
		// side and 45 down.
		Limb(body, "RightArmAnchor", "RightArm", "RightWeaponAnchor", -35, 0);
		Limb(body, "LeftArmAnchor", "LeftArm", "LeftWeaponAnchor", 35, 0);
		Limb(body, "LeftLegAnchor", "LeftLeg", "LeftShoesAnchor", 10, -45);
		Limb(body, "RightLegAnchor", "RightLeg", "RightShoesAnchor", -10, -45);
		c.speedPortion = Build.Add<tk2dSprite>("SpeedPortion", root);
		Build.Add<Renderer>(c.speedPortion.gameObject);
		// The stun effect, 60 above, and the caution mark, 80 above, both start inactive.
		c.cp_stuneffect = Build.Add<tk2dAnimatedSprite>("StunEffect", root, 0, 60);
		c.cp_stuneffect.gameObject.SetActive(false);
		c.cautionMarkObj = Build.GO("CautionMark", root, 0, 80);
		c.cautionMarkObj.SetActive(false);
		return root;
	}

	/// <summary>
	/// The nested calls build from the inside out: the anchor at x, y under body, the limb at the
	/// anchor's origin and the end at the limb's origin. For example, RightArmAnchor at -35, 0
	/// holds RightArm, which holds RightWeaponAnchor.
	/// </summary>
	static void Limb(GameObject body, string anchor, string limb, string end, float x, float y)
	{
		Build.GO(end, Build.GO(limb, Build.GO(anchor, body, x, y)));
	}

	static GameObject Coin()
	{
		Coin coin = Build.Add<Coin>("Coin");
		coin.countOfCoinContain = 1;
		Build.Box(coin.gameObject, 30, 30, "COIN");
		coin.cp_cointSprite = Build.Add<tk2dSprite>("CoinSprite", coin.gameObject);
		// The coin animation runs on the sprite child, not on the root that carries the box.
		Build.Anim(coin.cp_cointSprite.gameObject, "anim_coin", 1, true);
		return coin.gameObject;
	}

	static GameObject GameoverBox()
	{
		GameObject root = Build.GO("GameoverBox");
		root.tag = "GAMEOVERBOX";
		GameoverBox box = Build.Add<GameoverBox>(root);
		// The continue controls and the result controls hang under separate roots, so each group
		// can be switched as a whole.
		box.continueRootObj = Build.GO("ContinueRoot", root);
		box.continueQueryLabel = Build.Label("ContinueQueryLabel", box.continueRootObj, "CONTINUE?");
		box.spendCoinCountLabel = Build.Label("SpendCoinCountLabel", box.continueRootObj);
		// Only the yes and no buttons target the box root; the shop, title, restart and ranking
		// buttons are built with no target.
		box.yesButtonMSG = Build.Button("ContinueYesButton", box.continueRootObj, root, "pushedContinueYesButton", -60, -60).GetComponent<UIButtonMessage>();
		box.noButtonMSG = Build.Button("ContinueNoButton", box.continueRootObj, root, "pushedContinueNoButton", 60, -60).GetComponent<UIButtonMessage>();
		box.shopButtonMSG = Build.Button("GameoverShopButton", box.continueRootObj, null, "pushedShopButton", 0, -120).GetComponent<UIButtonMessage>();
		box.resultRootObj = Build.GO("ResultRoot", root);
		box.characterMaxLabel = Build.Label("CharacterMaxLabel", box.resultRootObj);
		box.characterLabel = Build.Label("CharacterLabel", box.resultRootObj);
		box.titleButtonMSG = Build.Button("GameoverTitleButton", box.resultRootObj, null, "pushedTitleButton", -100, -60).GetComponent<UIButtonMessage>();
		box.restartButtonMSG = Build.Button("GameoverRestartButton", box.resultRootObj, null, "pushedRestartButton", 0, -60).GetComponent<UIButtonMessage>();
		box.rankingButtonMSG = Build.Button("GameoverRankingButton", box.resultRootObj, null, "PushedRankingButton", 100, -60).GetComponent<UIButtonMessage>();
		box.myRankingLabel = Build.Label("MyRankingLabel", root);
		box.myRankingLabel.gameObject.SetActive(false);
		return root;
	}

	static GameObject GamePauseBox()
	{
		GameObject root = Build.GO("GamePauseBox");
		root.tag = "GAMEPAUSEBOX";
		Build.Add<GamePauseBox>(root);
		Build.Button("PauseCloseButton", root, null, "pushedCloseButtonForPauseBox", 0, 60);
		Build.Button("PauseRestartButton", root, null, "pushedRestartButton", 0, 0);
		Build.Button("PauseTitleButton", root, null, "pushedTitleButton", 0, -60);
		return root;
	}

	static GameObject StartMessage(string name)
	{
		GameObject root = Build.GO(name);
		Build.Add<UIPanel>("TutorialPanel", root);
		return root;
	}

	static GameObject PumpingMachine()
	{
		GameObject root = Build.GO("PumpingMachine");
		root.tag = "PUMPING_MACHINE";
		PumpingMachine machine = Build.Add<PumpingMachine>(root);
		// The shop man is a child at 660, 200 with z -20. It has a 60x160 SHOPMAN box and a 10 s
		// fly clip, with OnFinishShopManFly set at its last moment.
		GameObject shopMan = Build.GO("ShopMan", root, 660, 200, -20);
		Build.Add<ShopMan>(shopMan);
		Build.Box(shopMan, 60, 160, "SHOPMAN");
		Build.Anim(shopMan, "anim_shopman_fly", 10, false, 10f, "OnFinishShopManFly");
		// With autoplay off and the object inactive, the shop man stays hidden until something
		// enables and plays it.
		shopMan.animation.playAutomatically = false;
		shopMan.SetActive(false);
		machine.shopManObj = shopMan;
		return root;
	}
}
