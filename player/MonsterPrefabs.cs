// Unity's part for the wave prefabs: monsters, obstacles, bullets, instance items and their effects. Each
// monster carries the script whose movement its comments describe, with the inspector values it reads.
using System;
using UnityEngine;

public static partial class Prefabs
{
	static void RegisterWaves()
	{
		// Each of these sets its script's upSpeed and walkSpeed. DrillMan has the highest pair,
		// 200 and 90, and GreenWorm the lowest, 140 and 60.
		FromDown<FromDownWalkTwoSide>("GreenHead", GlobalHeader.MonsterKindOf.GreenHead, m => { m.upSpeed = 160; m.walkSpeed = 70; });
		FromDown<FromDownWalkTwoSideChangeDirection>("YellowHead", GlobalHeader.MonsterKindOf.YellowHead, m => { m.upSpeed = 160; m.walkSpeed = 80; });
		FromDown<FromDownWalkAndStopAndChangeDirection>("RedHead", GlobalHeader.MonsterKindOf.RedHead, m => { m.upSpeed = 160; m.walkSpeed = 80; });
		FromDown<FromDownWalkTwoSideChangeDirection>("GreenWorm", GlobalHeader.MonsterKindOf.GreenWorm, m => { m.upSpeed = 140; m.walkSpeed = 60; });
		FromDown<FromDownWalkAndStopAndChangeDirection>("ToothGolem", GlobalHeader.MonsterKindOf.ToothGolem, m => { m.upSpeed = 140; m.walkSpeed = 70; });
		FromDown<FromDownWalkTwoSide>("DrillMan", GlobalHeader.MonsterKindOf.DrillMan, m => { m.upSpeed = 200; m.walkSpeed = 90; });
		// Each setup stores the sprite child in monster and the TargetEffect child in
		// targetEffect.
		Falling<FallAndWalkAndChangeDirection>("GreenOctopus", GlobalHeader.MonsterKindOf.GreenOctopus, (m, s, t) => { m.monster = s; m.targetEffect = t; });
		Falling<FallAndWalkAndChangeDirection>("SnowMungchi", GlobalHeader.MonsterKindOf.SnowMungchi, (m, s, t) => { m.monster = s; m.targetEffect = t; });
		Falling<FallAndWalkAndRun>("RedOctopus", GlobalHeader.MonsterKindOf.RedOctopus, (m, s, t) => { m.monster = s; m.targetEffect = t; });
		Falling<FallAndWalkAndRun>("RobotChild", GlobalHeader.MonsterKindOf.RobotChild, (m, s, t) => { m.monster = s; m.targetEffect = t; });
		// LegFish starts its sprite at height 0, level with its root, and stores no targetEffect,
		// though the TargetEffect child is still built.
		Falling<SpawnFromOtherMonFallWalkTwoSide>("LegFish", GlobalHeader.MonsterKindOf.LegFish, (m, s, t) => { m.monster = s; }, 0);
		Monster<HideAndJump>("PurpleJumpMon", GlobalHeader.MonsterKindOf.PurpleJumpMon, m => Build.Add<tk2dAnimatedSprite>(m.gameObject));
		// A null setup leaves just the root box, the script and its kind.
		Monster<TwoSideCannon>("SkinCannon", GlobalHeader.MonsterKindOf.SkinCannon, null);
		Monster<TwoSideRockThrow>("RockThrowMon", GlobalHeader.MonsterKindOf.RockThrower, m =>
		{
			// The rock sits 10 across and 30 up. Rest loops, and the 0.6 s fire clip plays once
			// with its callback at its end.
			m.cp_rock = Build.Add<tk2dSprite>("Rock", m.gameObject, 10, 30);
			Build.Anim(m.gameObject, "anim_rockthrower_rest", 1, true);
			Build.Anim(m.gameObject, "anim_rockthrower_fire_bullet", 0.6f, false, 0.6f, "Callback_Animation_Finish_FireMotion");
		});
		Monster<DoongDoongAndFollowCharacter>("FlySlime", GlobalHeader.MonsterKindOf.FlySlime, null);
		Monster<DoongDoongFollowCharactSpawnLegFish>("FlyZombie", GlobalHeader.MonsterKindOf.FlyZombie, null);
		Monster<CrazyDog>("CrazyDog", GlobalHeader.MonsterKindOf.CrazyDog, m =>
		{
			m.cp_gate = Build.Add<tk2dSprite>("Gate", m.gameObject);
			m.cp_dog = Build.Add<tk2dAnimatedSprite>("Dog", m.gameObject, 0, 200);
			Build.Box(m.cp_dog.gameObject, 60, 50, "MONSTER");
		}, false);
		Monster<Baloon>("Baloon", GlobalHeader.MonsterKindOf.Baloon, null);
		Monster<BlackCircle>("BlackCircle", GlobalHeader.MonsterKindOf.BlackCircle, null);

		Obstacle<BlackBar>("BlackBar", null);
		// A 3 s clip, with OnArriveOnGround at 1 s and OnFinishAnimation at 3 s.
		Obstacle<GreenBigFoot>("GreenBigFoot", o => Build.Anim(o.gameObject, "anim_obstacle_greenBigFoot", 3, false, 1f, "OnArriveOnGround", 3f, "OnFinishAnimation"));
		Obstacle<IronPinPanel>("IronPinPanelObstacle", null);
		Obstacle<IronPinTankObstacle>("IronPinTankObstacle", o =>
		{
			Build.Anim(o.gameObject, "anim_ironpintank_run_from_left", 4, false, 4f, "OnFinishAnimation");
			Build.Anim(o.gameObject, "anim_ironpintank_run_from_right", 4, false, 4f, "OnFinishAnimation");
			// The two 4 s clips share one component; with autoplay off, neither runs until one is
			// played.
			o.animation.playAutomatically = false;
		});
		// CallbackWhenOntheGround is set at 1 s, CallbackWhenOut at 2 s and OnFinishAnimation at 3
		// s, the clip's end.
		Obstacle<BigRobotLeg>("RobotBigLeg", o => Build.Anim(o.gameObject, "anim_boss_robotbigleg", 3, false, 1f, "CallbackWhenOntheGround", 2f, "CallbackWhenOut", 3f, "OnFinishAnimation"));
		Obstacle<Topni>("Topni", o => o.topniObj = Build.GO("TopniBlade", o.gameObject));
		Obstacle<IceSpikeObstacle>("IceSpikeObstacle", null);

		Bullet<Bullet_SkinCannon>("Bullet_SkinCannon", GlobalHeader.BulletKindOf.SkinCannonBullet, null);
		Bullet<Bullet_Rock>("Bullet_Rock", GlobalHeader.BulletKindOf.Rock, null);
		Bullet<BulletStar>("Bullet_Star", GlobalHeader.BulletKindOf.Star, null);
		Bullet<Bullet_Seed>("Bullet_Seed", GlobalHeader.BulletKindOf.Seed, null);
		Bullet<Bullet_IcePin>("Bullet_IcePin", GlobalHeader.BulletKindOf.IcePin, null);
		// There is no root box; the 24x24 BULLET box, the size other bullets carry on their root,
		// goes on the Rock child 500 up.
		Bullet<Bullet_FallingRock>("Bullet_FallingRock", GlobalHeader.BulletKindOf.FallingRock, b => { b.rockObj = Build.GO("Rock", b.gameObject, 0, 500); Build.Box(b.rockObj, 24, 24, "BULLET"); }, false);
		Bullet<Bullet_RedBall>("Bullet_RedBall", GlobalHeader.BulletKindOf.RedBall, null);

		// There is one prefab for each InstanceItemKindOf value, and its path ends in that value's
		// enum name.
		foreach (InstanceItem.InstanceItemKindOf kind in Enum.GetValues(typeof(InstanceItem.InstanceItemKindOf)))
		{
			// Each value gets its own copy, so each factory keeps its own kind.
			InstanceItem.InstanceItemKindOf k = kind;
			Engine.RegisterPrefab("Prefabs/InstanceItems/InstanceItem_" + k, () =>
			{
				InstanceItem item = Build.Add<InstanceItem>("InstanceItem_" + k);
				item.kindOf = k;
				Build.Box(item.gameObject, 40, 40, "INSTANCE_ITEM");
				return item.gameObject;
			});
		}
		Engine.RegisterPrefab("Prefabs/Accesory_Character/SpikeShoes", () =>
		{
			SpikeShoes shoes = Build.Add<SpikeShoes>("SpikeShoes");
			// The shoes and the swarm get untagged boxes, 40x40 and 200x120.
			Build.Box(shoes.gameObject, 40, 40);
			return shoes.gameObject;
		});
		Engine.RegisterPrefab("Prefabs/Effects/Effect_Swarm", () =>
		{
			GameObject swarm = Build.GO("Effect_Swarm");
			Build.Add<tk2dSprite>(swarm);
			Build.Box(swarm, 200, 120);
			Build.Add<Effect_Swarm>(swarm);
			return swarm;
		});
	}

	static void Monster<T>(string name, GlobalHeader.MonsterKindOf kind, Action<T> setup, bool rootBox = true) where T : Monster
	{
		Engine.RegisterPrefab("Prefabs/Monsters/" + name, () =>
		{
			// Monsters start at 480, -100 with z -8. The 50x50 MONSTER box is skipped when rootBox
			// is false, and kindOf is set before setup, which may be null.
			GameObject root = Build.GO(name, null, 480, -100, -8);
			if (rootBox) Build.Box(root, 50, 50, "MONSTER");
			T m = Build.Add<T>(root);
			m.kindOf = kind;
			if (setup != null) setup(m);
			return root;
		});
	}

	// Rises from below: a tk2d animated sprite on the root plays walk and rest.
	static void FromDown<T>(string name, GlobalHeader.MonsterKindOf kind, Action<T> setup) where T : Monster
	{
		// The sprite is added before the caller's setup, which must not be null here because it is
		// called without a check.
		Monster<T>(name, kind, m => { Build.Add<tk2dAnimatedSprite>(m.gameObject); setup(m); });
	}

	// Falls from above: the animated sprite and the landing mark are children.
	static void Falling<T>(string name, GlobalHeader.MonsterKindOf kind, Action<T, tk2dAnimatedSprite, tk2dSprite> setup, float height = 500) where T : Monster
	{
		// rootBox is false, so the only MONSTER box rides on the sprite child at the given height,
		// while the TargetEffect mark stays at the root's origin.
		Monster<T>(name, kind, m =>
		{
			tk2dAnimatedSprite sprite = Build.Add<tk2dAnimatedSprite>("Sprite", m.gameObject, 0, height);
			Build.Box(sprite.gameObject, 50, 50, "MONSTER");
			setup(m, sprite, Build.Add<tk2dSprite>("TargetEffect", m.gameObject));
		}, false);
	}

	static void Obstacle<T>(string name, Action<T> setup) where T : Obstacles
	{
		Engine.RegisterPrefab("Prefabs/Obstacles/" + name, () =>
		{
			GameObject root = Build.GO(name, null, 480, 300, -8);
			// Every obstacle starts at 480, 300, z -8, with a 60x80 OBSTACLE box; obstacles take
			// no kind.
			Build.Box(root, 60, 80, "OBSTACLE");
			T o = Build.Add<T>(root);
			if (setup != null) setup(o);
			return root;
		});
	}

	static void Bullet<T>(string name, GlobalHeader.BulletKindOf kind, Action<T> setup, bool rootBox = true) where T : Bullet
	{
		Engine.RegisterPrefab("Prefabs/Bullets/" + name, () =>
		{
			// Bullets start at the origin with z -8. The kind is set before setup, and the root
			// box is 24x24 unless rootBox is false.
			GameObject root = Build.GO(name, null, 0, 0, -8);
			if (rootBox) Build.Box(root, 24, 24, "BULLET");
			T b = Build.Add<T>(root);
			b.kindOf = kind;
			if (setup != null) setup(b);
			return root;
		});
	}
}
