using UnityEngine ;

/// <summary>
/// Static lookup tables indexed by enum int values. A row out of order silently gives another
/// kind's stats, and an enum value without a row throws IndexOutOfRangeException.
/// </summary>
public class InfoTable : MonoBehaviour
{	//게임내에서 필요한 정보를 가진 테이블
	#region 테이블 변수들
	//몬스터 정보 테이블 :  { 공격력, 획득경험치, 획득골드}
	static int[,] monsterInfoTable = new int[,]
	{
		// 공격력, 경험치, 골드
		{100, 10, 1 }, // GreenHead
		{130,	20, 2 }, // YellowHead
		{200,	40, 3 }, // RedHead
		{200,	40, 2 }, // GreenOctopus
		{220,	45, 2 }, // RedOctopus
		{200,	40, 2 }, // PurpleJumpMon
		{250,	30, 3 }, // GreenWorm
		{200,	20, 2 }, // SkinCannon
		{200,	30, 4 }, // FlySlime
		{250,	20, 2 }, // SnowMungchi
		{200,	30, 3 }, // RockThrower
		{300,	40, 3 }, // ToothGolem

		{200,	30, 2 }, // Flyzombie
		{300,	35, 3 }, // LegFish
		{350,	30, 3 }, // CrazyDog
		{400,	50, 4 }, // DrillMan
		{350,	40, 2 }, // RobotChild
		{250,	30, 3 }, // Baloon
		{300,	35, 3 }, // BlackCircle


	};
	//불렛 정보
	static int[] bulletInfoTable=new int[]
	{
		 // 공격력 
		 150, //	CannonBullet
		 200, //	Icepin
		 150, //	Seed
		 300, // Rock
		 200, // FallingRock
		 250, // RedBall
		200, // Star
		200, // WhiteCircle
	};
	//박스 정보 테이블 : {방어력, 에너지값, 스피드값, (아이템 구입시)가격}
	static int[,] boxInfoTable = new int [,]
	{
		// 방어력, 에너지, 스피드, 가격
		{1, 1, 1,      0		}, // base Box Small
		{2,	1, 1,    100	}, // BaseBoxMiddle
		{3, 1, 1,    200	}, // BaseBoxBig
		{2, 1, 2,    500	}, // Blue_A
		{1, 3, 1,    500	}, // PinkHeart
		{2, 2, 2,  1500	}, // Skull
		{1, 3, 2,  1500	}, // YellowRibbon
		{2, 1, 3,  1500	}, // Zbra
		{1, 2, 3,  1500	}, // Cat
		
		{3, 2, 1,  2500	}, // Metal
		{2, 3, 3,  4000	}, // Angel
		{3, 3, 2,  4000	}, // IceMountain
		
		{4, 2, 2,  5000	}, // Drum
		{3, 3, 4,  6000	}, // BlackCircle
		{4, 4, 4,  7000	}, // Millitery
		{5, 5, 5,  8000	}, // Scream
	};
	// 경험치 테이블 : {Level, 다음레벨에 도달하기위한 필요경험치}
	static int[] expNeedValueInfoTable = new int[]{ 0,0, // 레벨0은 없고 레벨1은 시작값 0. 
		50,															// Level 2		next Need Exp
		200, 300, 300, 300, 300, 400,								// Level 3		next Need Exp
		600, 600, 700,												// Level 4		next Need Exp
		800, 800, 900, 900, 900,									// Level 5		next Need Exp
		1000, 1000, 1100, 1100, 1200, 1200, 						// Level 6		next Need Exp
		1300, 1300, 1400, 1500, 1600, 1700, 1800, 1900,				// Level 7		next Need Exp
		2000, 2000, 2100, 2100, 2100, 2100, 2200, 2200, 2200, 2200, // Level 8		next Need Exp
		2300, 2300, 2300, 2400, 2400, 2500, 2500, 2500, 2500,  //Level 9		next Need Exp
		2600, 2600, 2600, 2700, 2700, 2700, 2700, 2700,  //Level 10		next Need Exp
		2800, 2800, 2800, 2800, 2900, 2900, 2900, 3000, 3000, 3000, //Level 11		next Need Exp
		3100, 3100, 3100, 3100, 3200, 3200, 3200, 3300, 3300, 3300, //Level 12		next Need Exp
		3400, 3400, 3400, 3400, 3500, 3500, 3500, 3600, 3600, 3600, //Level 13		next Need Exp
		3700, 3700, 3800, 3800, 3800, 3900, 3900, 3900, //Level 14		next Need Exp
		4000, 4000, 4000, 4500, 5000, //Level 15		next Need Exp


	};
	// 게임내 상점 정보
	static int[] itemShopInGameInfoTable = new int[]{
		// value
		0,
		20,
		70,
		170,
		260,
		400,
		600,
		0,
		0,
		0,
		0,
		0,
		60, // 기본 에너지,,
		40,
		50,
		150,
		200,
	};









	// 캐쉬 상점 형식 : {코인갯수, 상품가격}
	static float[,] cashItemInfoTable = new float[,]{
		{1000.0f , 0.99f},
		{2500.0f , 1.99f} ,
		{6000.0f , 3.99f},
		{7500.0f , 4.99f},
		{15000.0f , 9.99f},
		{35000.0f , 19.99f},
	};
	// 보스 정보 : {방어최대횟수, 공격력, 경험치}
	static int[,] bossInfoTable = new int[,]
	{
		// 방어최대횟수, 공격력, 경험치
		{1, 200, 80}, // 나무
		{5, 200, 100}, //고슴도치
		{5, 200, 150}, //물고기사자
		{5, 200, 200}, //탱크
		{7,	200, 200}, //박스카
	};









	#endregion


	/// <summary>
	/// monsterInfoTable has one row per MonsterKindOf value in declaration order, 19 in all.
	/// </summary>
	public static void SettingMonsterProperties(Monster cp_monsterInfo, GlobalHeader.MonsterKindOf _kindOfMonster)
    {// 몬스터타입에 따른 몬스터의 성질 세팅
		
		cp_monsterInfo.attackPower = monsterInfoTable[(int)_kindOfMonster, 0]; 
		cp_monsterInfo.rewardExp = monsterInfoTable[(int)_kindOfMonster, 1];
		cp_monsterInfo.rewardGold = monsterInfoTable[(int)_kindOfMonster, 2];
	}


	/// <summary>
	/// boxInfoTable has 16 rows, BaseBoxSmall through Scream. Passing LastIndex is out of range.
	/// </summary>
	public static void SettingBoxProperties(Box _cp_box,GlobalHeader. BoxKindOf _kindOf)
	{// 박스종류에 따른 박스 세팅.
		_cp_box.levelOfDefense =  boxInfoTable[(int) _kindOf, 0];
		_cp_box.levelOfEnergy =  boxInfoTable[(int) _kindOf, 1];
		_cp_box.levelOfSpeed =  boxInfoTable[(int) _kindOf, 2];
		_cp_box.price =  boxInfoTable[(int) _kindOf, 3];
	}

	public static void SettingCharacterProperties(Character _cp_character, Box _cp_box)
	{// 캐릭타입과 박스의 타입에 따른 캐릭터의 능력세팅

		// Looks up the entry for the next level. A level-2 character reads index 3, which is 200.
		_cp_character.expNextLevelNeedValue = GetNextNeedExp(_cp_character.levelOfCharacter+1);
		// Each box energy level above 1 adds 150. With energy level 3 this gives 500 + 2*150 =
		// 800, and with speed level 3 the next line gives 160 + 2*40 = 240.
		_cp_character.energyMax=GlobalHeader.GLOBAL_BASE_ENERGY_AMOUNT+(_cp_box.levelOfEnergy-1)*150;
		_cp_character.speedOfWalk=GlobalHeader.GLOBAL_BASE_SPEED_CHARACTER+(_cp_box.levelOfSpeed-1)*40;
		_cp_character.defence=_cp_box.levelOfDefense;
		// Energy is refilled to the new maximum on every call.
		_cp_character.energyCurrent=_cp_character.energyMax;

	}



	public static int GetNextNeedExp(int _level)
	{//레벨값에 따른 다음 목표 경험치를 알려준다.
		int ret;

		// The table has 101 entries (indices 0 to 100), so any level above 100 reuses the last
		// entry, 5000. A negative level throws.
		if(_level >100)
		{//100보다 크면 고정값으로 처리한다.
			ret=expNeedValueInfoTable[100];
		}
		else
		{
			ret=expNeedValueInfoTable[_level];
		}


		return ret;
	}

	public static int GetItemPriceShopInGame(GlobalHeader.ItemShopInGameKindOf _kindOf)
	{//인게임상점의 물건종류에 따른 가격을 리턴
		// The table has 17 entries, one per ItemShopInGameKindOf value, with 0 for None and the
		// reserved slots.
		int _value=itemShopInGameInfoTable[(int)_kindOf];

		return _value;
	}

	/// <summary>
	/// Index 0 to 5 matches PRODUCT_ID_SET1 to SET6. The coin count is stored as a float and
	/// truncated by the cast, so 1000.0f gives 1000.
	/// </summary>
	public static int GetCashItemCountWithSetNumber_IsStartIndex_0(int _setIndex)
	{//인앱상품의 종류에 따른 코인갯수를 리턴
		int _value=(int)cashItemInfoTable[_setIndex,0];
		return _value;
	}
	public static float GetCashItemPriceWithSetNumber_IsStartIndex_0(int _setIndex)
	{//인앱상품의 종류에 따른 가격을 리턴
		float _value=cashItemInfoTable[_setIndex,1];
		return _value;
	}


	public static int GetBulletPower(GlobalHeader.BulletKindOf _kindOf)
	{//불렛종류에 따른 파워 리턴
		return bulletInfoTable[(int)_kindOf];
	}

	/// <summary>
	/// bossInfoTable has one row per BossKindOf value in declaration order, 5 rows.
	/// </summary>
	public static int GetBossDefenceMaxCount(GlobalHeader.BossKindOf _kindOf)
	{//보스종류에 따른  최대 공방 횟수 
		return bossInfoTable[(int)_kindOf,0];
	}
	public static int GetBossAttackPower(GlobalHeader.BossKindOf _kindOf)
	{//보스종류에 따른  공격력
		return bossInfoTable[(int)_kindOf,1];
	}
	public static int GetBossExp(GlobalHeader.BossKindOf _kindOf)
	{//보스종류에 따른  경험치
		return bossInfoTable[(int)_kindOf,2];
	}

}
