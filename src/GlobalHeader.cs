/*
 * Holds game-wide constants and enums. Each enum value is cast to int and used as an InfoTable row
 * index, a FileManager key suffix or a saved value, so reordering values changes both lookups and
 * the meaning of saved data.
 */
using UnityEngine;

public class GlobalHeader : MonoBehaviour
{//전체에서 필요한 변수들을 만든다.

	/// <summary>
	/// FileManager treats a stored install version of 0 as not recorded, so this must stay nonzero.
	/// </summary>
	public const int	VERSION = 1;
	public const float GLOBAL_POS_HORIZONTAL_LINE = 270.0f;
	/// <summary>
	/// Base max energy. InfoTable adds 150 per box energy level above 1, so level 3 gives
	/// 500+300=800.
	/// </summary>
	public const int GLOBAL_BASE_ENERGY_AMOUNT = 500;
	/// <summary>
	/// Base walk speed. A box speed level of 5 gives 160+4*40=320.
	/// </summary>
	public const float GLOBAL_BASE_SPEED_CHARACTER = 160.0f;
	public const float GLOBAL_SPEED_PORTION_TIME = 60.0f; //기본 에너지에니메이션 시간 60초
	#region ProductID
	/// <summary>
	/// PurchaseCompleted maps SET1 to SET6 onto cash table rows 0 to 5.
	/// </summary>
	public const string PRODUCT_ID_SET1="com.boxman.coinset1";
	public const string PRODUCT_ID_SET2="com.boxman.coinset2";
	public const string PRODUCT_ID_SET3="com.boxman.coinset3";
	public const string PRODUCT_ID_SET4="com.boxman.coinset4";
	public const string PRODUCT_ID_SET5="com.boxman.coinset5";
	public const string PRODUCT_ID_SET6="com.boxman.coinset6";
	#endregion



	public enum StateOfGame
	{
		Wait, Play, Pause, BossReady, GameClear, GameOver
	}
	public enum CharacterType
	{	OneHandAttack, TwoHandAttack, ProjectileAttack
	}
	public enum WeaponKindOf
	{
		Hand, CutterKnife, Hammer, Pung, Paru, GoldBat, Chicken
	}
	public enum BoxKindOf
	{
		BaseBoxSmall, 
		BaseBoxMiddle,
		BaseBoxBig,
		Blue_A,
		PinkHeart, 		
		Skul,
		YellowRibbon,
		Zbra,
		Cat,
		Metal,
		Angel,
		IceMountain,
		Drum,
		BlackCircle,
		Millitery,
		Scream,

		/// <summary>
		/// Has no row in the box table.
		/// </summary>
		LastIndex // 마지막
	}
	public enum MonsterKindOf
	{
		GreenHead, YellowHead, RedHead, 
		GreenOctopus, RedOctopus, PurpleJumpMon, GreenWorm,
		SkinCannon, FlySlime, SnowMungchi, RockThrower, ToothGolem,
		FlyZombie, LegFish, CrazyDog, DrillMan, RobotChild,
		Baloon, BlackCircle
	}
	public enum ShieldKindOf
	{
		RedHeadShield, PlantzShield
	}
	public enum StageKindOf
	{
		None,Forest,Snow,Desert,Machine,Mystery
	}
	public enum BulletKindOf
	{
		SkinCannonBullet, IcePin, Seed,Rock,FallingRock, RedBall,Star,WhiteCircle
	}
	public enum ItemShopInGameKindOf
	{// 인게임 상점 종류
		None,
		CutterKnife, Hammer, Pung, Parru, GoldBat, Chicken,
		Reserved2ForWeapon, Reserved3ForWeapon, Reserved4ForWeapon, Reserved5ForWeapon, Reserved6ForWeapon,
		EnergyPortion, SpeedPortion, Bomb, EnergyShield, SpikeShoes,
	}
	public enum BossKindOf
	{
		Plantz,Snow,Desert,Machine,Mystery
	}




}
