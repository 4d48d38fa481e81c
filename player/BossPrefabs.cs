// Unity's part for the bosses and the stage cycle: the five bosses with their parts, the game clear letter,
// the coin box plane, the difficulty message and the boss effects.
using System;
using UnityEngine;

public static partial class Prefabs
{
	static void RegisterBosses()
	{
		Engine.RegisterPrefab("Prefabs/Boss/PlantzBoss", () => Boss<BossPlantz>("PlantzBoss", GlobalHeader.BossKindOf.Plantz, b =>
		{
			B.Anim(b.gameObject, "anim_boss_plantzboss_rest", 1, true);
			B.Anim(b.gameObject, "anim_boss_plantzboss_shotseed", 1, true);
			b.bodyObj = B.GO("Body", b.gameObject);
			b.effectAppearBossObj = B.GO("EffectAppearBoss", b.gameObject);
			b.effectAppearBossObj.SetActive(false);
			b.eyeSprite = B.Add<tk2dSprite>("Eye", b.bodyObj);
			b.arrayOfPlantzShields = new GameObject[8];
			for (int i = 0; i < 8; i++)
			{
				GameObject shield = B.GO("PlantzShield" + (i + 1), b.gameObject, 100 + i * 20, 0);
				B.Box(shield, 30, 120, "MONSTER_SHIELD");
				Shield_PlantzBoss cp = B.Add<Shield_PlantzBoss>(shield);
				cp.kindOf = GlobalHeader.ShieldKindOf.PlantzShield;
				cp.bossPlantz = b.gameObject;
				b.arrayOfPlantzShields[i] = shield;
			}
		}));
		// BossSnow sets its own kind, so its prefab leaves kindOf as it comes.
		Engine.RegisterPrefab("Prefabs/Boss/SnowBoss", () => Boss<BossSnow>("SnowBoss", null, b =>
		{
			foreach (string clip in new[] { "rest", "throw_snowball", "jump", "landing", "readyjump" })
				B.Anim(b.gameObject, "anim_boss_snowboss_" + clip, 1, clip == "rest");
			b.OWN_animation = b.animation;
			b.bodyObj = B.GO("Body", b.gameObject);
			b.eyeSprite = B.Add<tk2dSprite>("Eye", b.bodyObj);
			b.eyeSprite2 = B.Add<tk2dSprite>("Eye2", b.bodyObj);
			b.cp_baby1 = B.Add<tk2dAnimatedSprite>("Baby1", b.gameObject, -60, -40);
			b.cp_baby2 = B.Add<tk2dAnimatedSprite>("Baby2", b.gameObject, 0, -40);
			b.cp_baby3 = B.Add<tk2dAnimatedSprite>("Baby3", b.gameObject, 60, -40);
			b.effectAppearBossObj = B.GO("EffectAppearBoss", b.gameObject);
			b.effectAppearBossObj.SetActive(false);
		}));
		Engine.RegisterPrefab("Prefabs/Boss/DesertBoss", () => Boss<BossDesert>("DesertBoss", GlobalHeader.BossKindOf.Desert, b =>
		{
			b.handObj = B.GO("Hand", b.gameObject, 200, 100);
			B.Box(b.handObj, 80, 60, "BOSS");
			b.shadowObj = B.GO("Shadow", b.gameObject, 200, -50);
			b.cp_head_normal = B.Add<tk2dSprite>("HeadNormal", b.gameObject);
			b.cp_head_cry = B.Add<tk2dSprite>("HeadCry", b.gameObject);
		}));
		Engine.RegisterPrefab("Prefabs/Boss/MachineBoss", () => Boss<BossMachine>("MachineBoss", GlobalHeader.BossKindOf.Machine, b =>
		{
			b.cp_appearBaby = B.Add<tk2dAnimatedSprite>("AppearBaby", b.gameObject);
			b.effectAppearBossObj = B.GO("EffectAppearBoss", b.gameObject);
			b.effectAppearBossObj.SetActive(false);
			b.machineObj = B.GO("Machine", b.gameObject);
			B.Box(b.machineObj, 120, 160, "BOSS");
			b.machineObj.SetActive(false);
			b.smallLeg = B.GO("SmallLeg", b.machineObj);
			b.topniLeg = B.GO("TopniLeg", b.machineObj);
			b.pilotObj = B.GO("Pilot", b.machineObj, 0, 60);
			B.Box(b.pilotObj, 60, 60, "BOSS");
			b.capObj = B.GO("Cap", b.pilotObj);
		}, false));
		Engine.RegisterPrefab("Prefabs/Boss/MysteryBoss", () => Boss<MysteryBoss>("MysteryBoss", GlobalHeader.BossKindOf.Mystery, b =>
		{
			b.cp_BossLT = B.Add<tk2dSprite>("BossLT", b.gameObject, 120, 520);
			b.cp_BossLB = B.Add<tk2dSprite>("BossLB", b.gameObject, 120, 300);
			b.cp_BossRT = B.Add<tk2dSprite>("BossRT", b.gameObject, 840, 520);
			b.cp_BossRB = B.Add<tk2dSprite>("BossRB", b.gameObject, 840, 300);
			b.cp_BossCenter = B.Add<tk2dSprite>("BossCenter", b.gameObject, 480, 450);
			foreach (tk2dSprite part in new[] { b.cp_BossLT, b.cp_BossLB, b.cp_BossRT, b.cp_BossRB, b.cp_BossCenter })
				B.Box(part.gameObject, 100, 100, "BOSS");
			b.cp_BlackDoor = B.Add<tk2dAnimatedSprite>("BlackDoor", b.gameObject, 480, 450);
			// The shared white circle waits out of sight; the boss fires clones of it.
			GameObject bullet = B.GO("WhiteCircle", b.gameObject, 0, 5000);
			B.Box(bullet, 30, 30, "BULLET");
			B.Add<Bullet_WhiteCircle>(bullet).kindOf = GlobalHeader.BulletKindOf.WhiteCircle;
			b.refBulletObj = bullet;
		}));

		Engine.RegisterPrefab("Prefabs/Effects/Effect_GameClearLetter", () =>
		{
			GameObject letter = B.GO("Effect_GameClearLetter", null, 480, 400, -50);
			B.Add<EffectGameClearLetter>(letter);
			B.Anim(letter, "anim_gameclear_letter", 2.5f, false, 1f, "CallbackOnTheGround", 2.5f, "CallbackFinishAnimation");
			return letter;
		});
		Engine.RegisterPrefab("Prefabs/CoinBoxPlane/CoinBoxPlane", () =>
		{
			GameObject plane = B.GO("CoinBoxPlane", null, 480, 500, -20);
			plane.tag = "COINBOX_PLANE";
			CoinBoxPlane cp = B.Add<CoinBoxPlane>(plane);
			cp.cp_animatedCoinBox = B.Add<tk2dAnimatedSprite>("CoinBox", plane, 0, -230);
			B.Anim(plane, "anim_coinboxplane_fly", 3, false, 3f, "FinishDropCoinBox");
			return plane;
		});
		Engine.RegisterPrefab("Prefabs/Messages/MessageDifficultyUp", () =>
		{
			GameObject message = B.GO("MessageDifficultyUp");
			B.Add<tk2dSprite>(message);
			B.Add<DifficultyMessageUp>(message);
			return message;
		});
		Engine.RegisterPrefab("Prefabs/Effects/Effect_MysteryBossDisappear", () =>
		{
			GameObject effect = B.GO("Effect_MysteryBossDisappear");
			B.Add<tk2dAnimatedSprite>(effect);
			B.Add<Effect_mysteryboss_disappear>(effect);
			return effect;
		});
	}

	static GameObject Boss<T>(string name, GlobalHeader.BossKindOf? kind, Action<T> setup, bool rootBox = true) where T : Boss
	{
		GameObject root = B.GO(name, null, 80, 270, -5);
		if (rootBox) B.Box(root, 120, 160, "BOSS");
		T boss = B.Add<T>(root);
		if (kind != null) boss.kindOf = kind.Value;
		setup(boss);
		return root;
	}

	static readonly string[] shopRows = { "CutterKnife", "Hammer", "Pung", "Paru", "GoldBat", "Chicken", "EnergyPortion", "SpeedPortion", "Bomb", "EnergyShield", "SpikeShoes" };

	static void RegisterShop()
	{
		Engine.RegisterPrefab("Prefabs/ShopInGame/ShopInGameManager", () =>
		{
			GameObject root = B.GO("ShopInGameManager");
			root.tag = "SHOP_INGAME_MANAGER";
			ShopInGameManager shop = B.Add<ShopInGameManager>(root);
			shop.descriptionLabel = B.Label("ShopDescriptionLabel", root);
			shop.pointingMan = B.GO("PointingMan", root);
			GameObject[] slots = new GameObject[6];
			for (int i = 0; i < 6; i++) slots[i] = B.GO("ShopSlot" + (i + 1), root, -300 + i * 120, 0);
			shop.list1Pos = slots[0]; shop.list2Pos = slots[1]; shop.list3Pos = slots[2];
			shop.list4Pos = slots[3]; shop.list5Pos = slots[4]; shop.list6Pos = slots[5];
			B.Button("ShopCloseButton", root, root, "pushedCloseButton", 400, 250);
			B.Button("ShopBuyButton", root, root, "pushedBuyButton", 300, -250);
			B.Button("ShopGoldShopButton", root, root, "pushedGoldShopButton", -300, -250);
			return root;
		});
		foreach (string row in shopRows)
		{
			string r = row;
			GlobalHeader.ItemShopInGameKindOf kind = (GlobalHeader.ItemShopInGameKindOf)Enum.Parse(typeof(GlobalHeader.ItemShopInGameKindOf), r == "Paru" ? "Parru" : r);
			Engine.RegisterPrefab("Prefabs/ShopInGame/ItemList" + r, () =>
			{
				GameObject item = B.Button("ItemList" + r, null, null, null);
				ShopInGameList list = B.Add<ShopInGameList>(item);
				list.kindOf = kind;
				list.priceLabel = B.Label("ItemList" + r + "Price", item);
				return item;
			});
		}
	}
}
