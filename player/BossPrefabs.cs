// Unity's part for the bosses and the stage cycle: the five bosses with their parts, the game clear letter,
// the coin box plane, the difficulty message and the boss effects.
using System;
using UnityEngine;

public static partial class Prefabs
{
	/// <summary>
	/// Each lambda is a factory registered under a resource path, and it builds a fresh object tree
	/// each time it runs.
	/// </summary>
	static void RegisterBosses()
	{
		// Boss<T> has already made the root, its 120x160 BOSS box and the Plantz kind by the time
		// this lambda adds the parts.
		Engine.RegisterPrefab("Prefabs/Boss/PlantzBoss", () => Boss<BossPlantz>("PlantzBoss", GlobalHeader.BossKindOf.Plantz, b =>
		{
			// Both clips loop for one second and land on the same Animation component, because
			// Build.Anim reuses the component when the object already has one.
			Build.Anim(b.gameObject, "anim_boss_plantzboss_rest", 1, true);
			Build.Anim(b.gameObject, "anim_boss_plantzboss_shotseed", 1, true);
			b.bodyObj = Build.GO("Body", b.gameObject);
			b.effectAppearBossObj = Build.GO("EffectAppearBoss", b.gameObject);
			b.effectAppearBossObj.SetActive(false);
			b.eyeSprite = Build.Add<tk2dSprite>("Eye", b.bodyObj);
			b.arrayOfPlantzShields = new GameObject[8];
			for (int i = 0; i < 8; i++)
			{
				// The shields sit in a row beside the boss: x = 100 + i * 20 gives 100, 120 and so
				// on up to 240 for PlantzShield1 to PlantzShield8, all at y 0 relative to the boss
				// root.
				GameObject shield = Build.GO("PlantzShield" + (i + 1), b.gameObject, 100 + i * 20, 0);
				Build.Box(shield, 30, 120, "MONSTER_SHIELD");
				Shield_PlantzBoss cp = Build.Add<Shield_PlantzBoss>(shield);
				cp.kindOf = GlobalHeader.ShieldKindOf.PlantzShield;
				cp.bossPlantz = b.gameObject;
				b.arrayOfPlantzShields[i] = shield;
			}
		}));
		// BossSnow sets its own kind, so its prefab leaves kindOf as it comes.
		Engine.RegisterPrefab("Prefabs/Boss/SnowBoss", () => Boss<BossSnow>("SnowBoss", null, b =>
		{
			foreach (string clip in new[] { "rest", "throw_snowball", "jump", "landing", "readyjump" })
				Build.Anim(b.gameObject, "anim_boss_snowboss_" + clip, 1, clip == "rest");
			// This is read after the clips are added, so it names the Animation component that
			// Build.Anim created on the root.
			b.OWN_animation = b.animation;
			b.bodyObj = Build.GO("Body", b.gameObject);
			b.eyeSprite = Build.Add<tk2dSprite>("Eye", b.bodyObj);
			b.eyeSprite2 = Build.Add<tk2dSprite>("Eye2", b.bodyObj);
			b.cp_baby1 = Build.Add<tk2dAnimatedSprite>("Baby1", b.gameObject, -60, -40);
			b.cp_baby2 = Build.Add<tk2dAnimatedSprite>("Baby2", b.gameObject, 0, -40);
			b.cp_baby3 = Build.Add<tk2dAnimatedSprite>("Baby3", b.gameObject, 60, -40);
			b.effectAppearBossObj = Build.GO("EffectAppearBoss", b.gameObject);
			b.effectAppearBossObj.SetActive(false);
		}));
		Engine.RegisterPrefab("Prefabs/Boss/DesertBoss", () => Boss<BossDesert>("DesertBoss", GlobalHeader.BossKindOf.Desert, b =>
		{
			// The hand has its own BOSS box, 200 to the side and 100 up; the shadow below it at y
			// -50 has none.
			b.handObj = Build.GO("Hand", b.gameObject, 200, 100);
			Build.Box(b.handObj, 80, 60, "BOSS");
			b.shadowObj = Build.GO("Shadow", b.gameObject, 200, -50);
			b.cp_head_normal = Build.Add<tk2dSprite>("HeadNormal", b.gameObject);
			b.cp_head_cry = Build.Add<tk2dSprite>("HeadCry", b.gameObject);
		}));
		// The false argument skips the root box, so the only boxes are on Machine and on Pilot
		// above it; Machine starts inactive, and the pilot and cap under it go with it.
		Engine.RegisterPrefab("Prefabs/Boss/MachineBoss", () => Boss<BossMachine>("MachineBoss", GlobalHeader.BossKindOf.Machine, b =>
		{
			b.cp_appearBaby = Build.Add<tk2dAnimatedSprite>("AppearBaby", b.gameObject);
			b.effectAppearBossObj = Build.GO("EffectAppearBoss", b.gameObject);
			b.effectAppearBossObj.SetActive(false);
			b.machineObj = Build.GO("Machine", b.gameObject);
			Build.Box(b.machineObj, 120, 160, "BOSS");
			b.machineObj.SetActive(false);
			b.smallLeg = Build.GO("SmallLeg", b.machineObj);
			b.topniLeg = Build.GO("TopniLeg", b.machineObj);
			b.pilotObj = Build.GO("Pilot", b.machineObj, 0, 60);
			Build.Box(b.pilotObj, 60, 60, "BOSS");
			b.capObj = Build.GO("Cap", b.pilotObj);
		}, false));
		Engine.RegisterPrefab("Prefabs/Boss/MysteryBoss", () => Boss<MysteryBoss>("MysteryBoss", GlobalHeader.BossKindOf.Mystery, b =>
		{
			// The corner parts sit at x 120 or 840 and y 520 or 300, and the centre part at 480,
			// 450; the loop below gives all five a 100x100 BOSS box.
			b.cp_BossLT = Build.Add<tk2dSprite>("BossLT", b.gameObject, 120, 520);
			b.cp_BossLB = Build.Add<tk2dSprite>("BossLB", b.gameObject, 120, 300);
			b.cp_BossRT = Build.Add<tk2dSprite>("BossRT", b.gameObject, 840, 520);
			b.cp_BossRB = Build.Add<tk2dSprite>("BossRB", b.gameObject, 840, 300);
			b.cp_BossCenter = Build.Add<tk2dSprite>("BossCenter", b.gameObject, 480, 450);
			foreach (tk2dSprite part in new[] { b.cp_BossLT, b.cp_BossLB, b.cp_BossRT, b.cp_BossRB, b.cp_BossCenter })
				Build.Box(part.gameObject, 100, 100, "BOSS");
			b.cp_BlackDoor = Build.Add<tk2dAnimatedSprite>("BlackDoor", b.gameObject, 480, 450);
			// The shared white circle waits out of sight; the boss fires clones of it.
			GameObject bullet = Build.GO("WhiteCircle", b.gameObject, 0, 5000);
			// The template gets a 30x30 BULLET box and the WhiteCircle kind, and the boss keeps it
			// in refBulletObj.
			Build.Box(bullet, 30, 30, "BULLET");
			Build.Add<Bullet_WhiteCircle>(bullet).kindOf = GlobalHeader.BulletKindOf.WhiteCircle;
			b.refBulletObj = bullet;
		}));

		Engine.RegisterPrefab("Prefabs/Effects/Effect_GameClearLetter", () =>
		{
			GameObject letter = Build.GO("Effect_GameClearLetter", null, 480, 400, -50);
			Build.Add<EffectGameClearLetter>(letter);
			// The clip lasts 2.5 s and plays once; the trailing arguments pair a time with a
			// message name, putting CallbackOnTheGround at 1 s and CallbackFinishAnimation at 2.5
			// s, the clip's end.
			Build.Anim(letter, "anim_gameclear_letter", 2.5f, false, 1f, "CallbackOnTheGround", 2.5f, "CallbackFinishAnimation");
			return letter;
		});
		Engine.RegisterPrefab("Prefabs/CoinBoxPlane/CoinBoxPlane", () =>
		{
			GameObject plane = Build.GO("CoinBoxPlane", null, 480, 500, -20);
			plane.tag = "COINBOX_PLANE";
			CoinBoxPlane cp = Build.Add<CoinBoxPlane>(plane);
			cp.cp_animatedCoinBox = Build.Add<tk2dAnimatedSprite>("CoinBox", plane, 0, -230);
			// The fly clip runs 3 s once, and FinishDropCoinBox is set at 3 s, its last moment;
			// the coin box hangs 230 below the plane.
			Build.Anim(plane, "anim_coinboxplane_fly", 3, false, 3f, "FinishDropCoinBox");
			return plane;
		});
		Engine.RegisterPrefab("Prefabs/Messages/MessageDifficultyUp", () =>
		{
			GameObject message = Build.GO("MessageDifficultyUp");
			Build.Add<tk2dSprite>(message);
			Build.Add<DifficultyMessageUp>(message);
			return message;
		});
		Engine.RegisterPrefab("Prefabs/Effects/Effect_MysteryBossDisappear", () =>
		{
			GameObject effect = Build.GO("Effect_MysteryBossDisappear");
			Build.Add<tk2dAnimatedSprite>(effect);
			Build.Add<Effect_mysteryboss_disappear>(effect);
			return effect;
		});
	}

	/// <summary>
	/// Builds the root at 80, 270, z -5 and adds a 120x160 BOSS box unless rootBox is false. It
	/// then adds T, sets kindOf only when kind has a value, and runs setup last so that setup
	/// already sees that kind.
	/// </summary>
	static GameObject Boss<T>(string name, GlobalHeader.BossKindOf? kind, Action<T> setup, bool rootBox = true) where T : Boss
	{
		GameObject root = Build.GO(name, null, 80, 270, -5);
		if (rootBox) Build.Box(root, 120, 160, "BOSS");
		T boss = Build.Add<T>(root);
		if (kind != null) boss.kindOf = kind.Value;
		setup(boss);
		return root;
	}

	/// <summary>
	/// Row names go unchanged into the prefab path and the label names, and they are parsed as
	/// ItemShopInGameKindOf names below.
	/// </summary>
	static readonly string[] shopRows = { "CutterKnife", "Hammer", "Pung", "Paru", "GoldBat", "Chicken", "EnergyPortion", "SpeedPortion", "Bomb", "EnergyShield", "SpikeShoes" };

	static void RegisterShop()
	{
		Engine.RegisterPrefab("Prefabs/ShopInGame/ShopInGameManager", () =>
		{
			GameObject root = Build.GO("ShopInGameManager");
			root.tag = "SHOP_INGAME_MANAGER";
			ShopInGameManager shop = Build.Add<ShopInGameManager>(root);
			shop.descriptionLabel = Build.Label("ShopDescriptionLabel", root);
			shop.pointingMan = Build.GO("PointingMan", root);
			GameObject[] slots = new GameObject[6];
			// There are six slots 120 apart: x = -300 + i * 120 gives -300, -180, -60, 60, 180 and
			// 300.
			for (int i = 0; i < 6; i++) slots[i] = Build.GO("ShopSlot" + (i + 1), root, -300 + i * 120, 0);
			shop.list1Pos = slots[0]; shop.list2Pos = slots[1]; shop.list3Pos = slots[2];
			shop.list4Pos = slots[3]; shop.list5Pos = slots[4]; shop.list6Pos = slots[5];
			Build.Button("ShopCloseButton", root, root, "pushedCloseButton", 400, 250);
			Build.Button("ShopBuyButton", root, root, "pushedBuyButton", 300, -250);
			Build.Button("ShopGoldShopButton", root, root, "pushedGoldShopButton", -300, -250);
			return root;
		});
		foreach (string row in shopRows)
		{
			// Each row gets its own copy, so each factory closure keeps its own row name.
			string r = row;
			// Each name is parsed once per row at registration, so a name with no matching enum
			// member throws here. Paru is the only renamed row, so its path is ItemListParu while
			// its kind is Parru.
			GlobalHeader.ItemShopInGameKindOf kind = (GlobalHeader.ItemShopInGameKindOf)Enum.Parse(typeof(GlobalHeader.ItemShopInGameKindOf), r == "Paru" ? "Parru" : r);
			Engine.RegisterPrefab("Prefabs/ShopInGame/ItemList" + r, () =>
			{
				// With a null parent, target and function, this is a root object carrying an 80x40
				// box and a UIButtonMessage with nothing to send.
				GameObject item = Build.Button("ItemList" + r, null, null, null);
				ShopInGameList list = Build.Add<ShopInGameList>(item);
				list.kindOf = kind;
				list.priceLabel = Build.Label("ItemList" + r + "Price", item);
				return item;
			});
		}
	}
}
