/*
 * Drives the player character in a side-scrolling scene. Awake builds it from the shared game
 * state: character type, box and weapon prefabs, spike shoes and, when resuming after an unusual
 * exit, the saved level, experience and energy. Update turns the direction, jump state and two
 * tweened bounce powers into one translation per frame, then clamps x and works out the next jump
 * state from height. Trigger hits are routed by tag to the GameManager through SendMessage. Stun,
 * invulnerable blinking and speed boosts are timed with Invoke callbacks that share
 * stateOfCharacter and the weapons' attack flags.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class Character : MonoBehaviour
{
	public enum DirectionCharacter
	{
		Stop = 0, 
		Left = 1, 
		Right = 2
	}

	public enum JumpState
	{
		Ground = 0, 
		Up = 1, 
		AirFly = 2
	}

	public enum StateOfCharacter
	{
		RestWait = 0, 
		Walkking = 1, 
		MujukBlink = 2, 
		Stun = 3
	}

	/// <summary>
	/// Added to speedOfWalk while fever time is on and taken away again by SpeedNormalForFeverTime.
	/// </summary>
	private const int ADDED_FEVERTIME_SPEED = 200;

	/// <summary>
	/// Added to speedOfWalk by a speed portion; the two boosts stack, so with both active the walk
	/// speed is base + 300.
	/// </summary>
	private const int ADDED_SPEEDPORTION_SPEED = 100;

	/// <summary>
	/// Integer tween IDs, so HOTween.Kill can stop the horizontal bounce tween on its own when the
	/// character turns.
	/// </summary>
	private const int TweenID_GARO_BOUNCE = 11;

	private const int TweenID_SERO_BOUNCE = 12;

	private Transform OWN_transform;

	private GameObject OWN_gameobject;

	private Animation OWN_animation;

	private GameObject OWN_box;

	private GameObject OWN_weaponRight;

	private GameObject OWN_weaponLeft;

	/// <summary>
	/// The y of this value is the ground line: Update lands the character within 1 unit above it
	/// and measures jump height from it.
	/// </summary>
	private Vector3 originalPos;

	private GameManager cp_gameManager;

	private Character cp_character;

	public DirectionCharacter direction = DirectionCharacter.Left;

	public float speedOfJump = 700f;

	public float heightOfJump = 300f;

	public float gravity = 700f;

	public float speedOfWalk = GlobalHeader.GLOBAL_BASE_SPEED_CHARACTER;

	/// <summary>
	/// Horizontal and vertical bounce speeds in units per second; the bounce methods tween them to
	/// 0 by these names, so renaming them breaks the bounce.
	/// </summary>
	public float bounceGaroPower;

	public float bounceSeroPower;

	/// <summary>
	/// Facing saved by stun() so Callback_FinishStunTime can start walking again in the same
	/// direction.
	/// </summary>
	private DirectionCharacter prevDirectionBecauseStun;

	public tk2dSprite speedPortion;

	public tk2dAnimatedSprite cp_stuneffect;

	public GameObject cautionMarkObj;

	public GlobalHeader.CharacterType kindOf;

	public int defence = 1;

	public int levelOfCharacter = 1;

	public JumpState jumpState;

	public StateOfCharacter stateOfCharacter;

	public bool isEquipSpikeShoes;

	public bool isEnergyShieldUsing;

	public GlobalHeader.WeaponKindOf weaponKindOf;

	public Box cp_box;

	public Weapon cp_weaponRight;

	public Weapon cp_weaponLeft;

	public int energyMax;

	public int energyCurrent;

	public int expNextLevelNeedValue;

	public int expCurrentValue;

	private MyShared share;

	private bool isSpeedPortionState;

	private bool isFeverTime;

	private void Awake()
	{
		// The next steps read the shared state. When isBecauseUnusualPowerExitProgressing is set,
		// saved values from FileManager overwrite the character type, box, weapon and shoes before
		// any of them is built.
		share = MyShared.shared();

		speedPortion.renderer.enabled = false;

		OWN_transform = transform;
		OWN_gameobject = gameObject;
		OWN_animation = animation;

		originalPos = transform.position;

		// Starts at Stop, so the weapons created below get no mirrored rotation; movement begins
		// only when leftMove or rightMove is called.
		direction = DirectionCharacter.Stop;

		cp_character = GetComponent<Character>();
		cp_gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

		speedOfWalk = GlobalHeader.GLOBAL_BASE_SPEED_CHARACTER;

		energyMax = GlobalHeader.GLOBAL_BASE_ENERGY_AMOUNT;

		isEquipSpikeShoes = false;

		// If the shared type matches none of the three kinds, kindOf keeps the value set on the
		// component.
		if (MyShared.shared().characterType == GlobalHeader.CharacterType.OneHandAttack)
		{
			kindOf = GlobalHeader.CharacterType.OneHandAttack;
		}
		else if (MyShared.shared().characterType == GlobalHeader.CharacterType.TwoHandAttack)
		{
			kindOf = GlobalHeader.CharacterType.TwoHandAttack;
		}
		else if (MyShared.shared().characterType == GlobalHeader.CharacterType.ProjectileAttack)
		{
			kindOf = GlobalHeader.CharacterType.ProjectileAttack;
		}

		if  (share.isBecauseUnusualPowerExitProgressing == true)
		{
			kindOf = (GlobalHeader.CharacterType) FileManager.ReadUnusualPowerExitCharacterType ();
		}
		Debug.Log("Chracter KindOf : " + kindOf);

		if  (share.isBecauseUnusualPowerExitProgressing == true)
		{
			share.boxKindOf = (GlobalHeader.BoxKindOf)FileManager.ReadUnusualPowerExitBoxKindOf();
		}

		// The saved box kind is written back into the shared state above, so this chain also picks
		// the restored box. The chosen prefab is parented to the BoxAnchor child at its local
		// origin.
		string path = string.Empty;
		if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.BaseBoxSmall)
		{
			path = "Prefabs/Boxes/BoxBaseSmall";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.BaseBoxMiddle)
		{
			path = "Prefabs/Boxes/BoxBaseMiddle";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.BaseBoxBig)
		{
			path = "Prefabs/Boxes/BoxBaseBig";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.Blue_A)
		{
			path = "Prefabs/Boxes/BoxBlueA";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.PinkHeart)
		{
			path = "Prefabs/Boxes/BoxPinkHeart";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.Skul)
		{
			path = "Prefabs/Boxes/BoxSkul";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.YellowRibbon)
		{
			path = "Prefabs/Boxes/BoxYellowRibbon";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.Zbra)
		{
			path = "Prefabs/Boxes/BoxZbra";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.Cat)
		{
			path = "Prefabs/Boxes/BoxCat";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.Metal)
		{
			path = "Prefabs/Boxes/BoxMetal";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.Angel)
		{
			path = "Prefabs/Boxes/BoxAngel";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.IceMountain)
		{
			path = "Prefabs/Boxes/BoxIceMountain";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.Drum)
		{
			path = "Prefabs/Boxes/BoxDrum";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.BlackCircle)
		{
			path = "Prefabs/Boxes/BoxBlackCircle";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.Millitery)
		{
			path = "Prefabs/Boxes/BoxMillitery";
		}
		else if (MyShared.shared().boxKindOf == GlobalHeader.BoxKindOf.Scream)
		{
			path = "Prefabs/Boxes/BoxScream";
		}

		OWN_box = Instantiate(Resources.Load(path), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		Transform boxAnchor = transform.FindChild("BoxAnchor");
		OWN_box.transform.parent = boxAnchor;
		OWN_box.transform.localPosition = Vector3.zero;
		cp_box = OWN_box.GetComponent<Box>();

		if (share.isBecauseUnusualPowerExitProgressing == true)
		{
			share.weaponKindOf = (GlobalHeader.WeaponKindOf)FileManager.ReadUnusualPowerExitWeaponKindOf();
		}
		SetWeaponWithKindOf(MyShared.shared().weaponKindOf);

		if (share.isBecauseUnusualPowerExitProgressing == true)
		{
			if (FileManager.ReadUnusualPowerExitIsSpikeShoes())
			{
				SetSpikeShoes();
			}
		}

		// Runs after the box and the weapon exist. Experience is then reset to 0, and restored
		// values are written after this call, so they take the place of whatever it assigned.
		InfoTable.SettingCharacterProperties(cp_character, cp_box);

		cp_character.expCurrentValue = 0;
		if  (share.isBecauseUnusualPowerExitProgressing == true)
		{
			cp_character.levelOfCharacter = FileManager.ReadUnusualPowerExitCharacterLevel();
			cp_character.expCurrentValue = FileManager.ReadUnusualPowerExitExpCurrent();
			cp_character.expNextLevelNeedValue = FileManager.ReadUnusualPowerExitExpMax();
			cp_character.energyMax = FileManager.ReadUnusualPowerExitEnergyMax();
			cp_character.energyCurrent = FileManager.ReadUnusualPowerExitEnergyCurrent();
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		try
		{
			// Horizontal and vertical displacement for this frame, built up below and applied in a
			// single Translate.
			float multiplierGaroSpeed = 0f;
			float multiplierSeroSpeed = 0f;

			// Garo Area 
			// Walk Motion
			{
				// Walking moves speedOfWalk units per second; for example, 0.02 s at a speed of
				// 300 gives 6 units, negative when facing Left.
				float distance = Time.deltaTime * speedOfWalk;
				if (this.direction == DirectionCharacter.Left)
				{
					multiplierGaroSpeed = multiplierGaroSpeed - distance;
				}
				else if (this.direction == DirectionCharacter.Right)
				{
					multiplierGaroSpeed = multiplierGaroSpeed + distance;
				}
			}

			// Sero Area 
			// Jump Motion
			{
				float distance = Time.deltaTime * speedOfJump;
				if (this.jumpState == JumpState.Up)
				{
					multiplierSeroSpeed = multiplierSeroSpeed + distance;
				}
			}

			// Bounce Motion
			{
				// The vertical bounce adds to the jump and gravity terms. The horizontal bounce
				// below replaces the walk displacement, so walking has no effect while
				// bounceGaroPower is non-zero.
				if (bounceSeroPower != 0)
				{
					multiplierSeroSpeed = multiplierSeroSpeed + (bounceSeroPower * Time.deltaTime);
				}
			}

			// Bounce Motion
			{
				if (bounceGaroPower != 0)
				{
					multiplierGaroSpeed = bounceGaroPower * Time.deltaTime;
				}
			}

			// Gravity Motion
			{
				// Gravity is a constant fall speed, not an acceleration. With the defaults, rising
				// at 700 until 300 units above ground takes about 0.43 s, and the fall back down
				// takes about as long.
				if (this.jumpState == JumpState.AirFly)
				{
					float distance = Time.deltaTime * gravity;
					multiplierSeroSpeed = multiplierSeroSpeed - distance;
				}
			}

			// OWN_transform의 위치를 이동한다.
			OWN_transform.Translate(multiplierGaroSpeed, multiplierSeroSpeed, 0);

			// 일정 가로거리 이상벗어나지 못하도록 한다.
			OWN_transform.position = new Vector3(Mathf.Clamp(OWN_transform.position.x, 
			                                                 40.0f, 
			                                                 920.0f), 
			                                     OWN_transform.position.y, 
			                                     OWN_transform.position.z);
			
			// 위치에 의해 캐릭터의 점프 상태를 정의한다.
			if (OWN_transform.position.y > originalPos.y + heightOfJump)
			{
				this.jumpState = JumpState.AirFly;
			}

			// Landing snaps y back to the ground line. Any other height that is not an active Up
			// phase counts as AirFly, so a bounce ends in a fall.
			if (OWN_transform.position.y <= originalPos.y + 1) 
			{
				this.jumpState = JumpState.Ground;
				OWN_transform.position = new Vector3(OWN_transform.position.x, 
				                                     originalPos.y,
				                                     OWN_transform.position.z);
			}
			else if (jumpState != JumpState.Up)
			{
				jumpState = JumpState.AirFly;
			}
		}
		catch(Exception e_update)
		{
			// Errors are only logged, so one failing frame skips that frame's movement and the
			// next frame still runs.
			Debug.Log(e_update);
		}
	}

	/// <summary>
	/// Each tag is checked on its own. Monster and boss hits are forwarded only while that root
	/// object allows collisions. Coins, monster shields and the shop man send the collider's own
	/// object; the other tags send the root object.
	/// </summary>
	private void OnTriggerEnter(Collider _other)
	{
		try
		{
			// 캐릭터가 몬스터와 충돌했을때
			if (_other.tag == "MONSTER")
			{
				Debug.Log("Monster Collision!");

				Transform parent = _other.transform.root;
				// If the root has no Monster component, the access below throws and the catch only
				// logs it.
				Monster monsterScript = parent.GetComponent<Monster>();
				if (monsterScript.isCollisionAvailable == true)
				{
					cp_gameManager.SendMessage("OnCharacterCollisionWithMonster", parent.gameObject);
				}
			}

			// 캐릭터가 코인과 충돌했을때
			if (_other.tag == "COIN")
			{
				cp_gameManager.SendMessage("OnCharacterCollisionWithCoin", _other.gameObject);
			}
			
			// 캐릭터가 몬스터충격방지기와 충돌했을때
			if (_other.tag == "MONSTER_SHIELD")
			{
				cp_gameManager.SendMessage("OnCharacterCollisionWithMonsterShield", _other.gameObject);
			}
			
			// 캐릭터가 상점상인과 충돌했을때
			if (_other.tag == "SHOPMAN")
			{
				cp_gameManager.SendMessage("OnCharacterCollisionWithShopMan", _other.gameObject);
			}
			
			// 캐릭터가 장애물과 충돌했을때
			if (_other.tag == "OBSTACLE")
			{
				Transform parent = _other.transform.root;
				cp_gameManager.SendMessage("OnCharacterCollisionWithObstacles", parent.gameObject);
			}
			
			// 캐릭터가 적의 Bullet 과 충돌했을때
			if (_other.tag == "BULLET")
			{
				Transform parent = _other.transform.root;
				cp_gameManager.SendMessage("OnCharacterCollisionWithBullet", parent.gameObject);
			}

			// 캐릭터가 보스과 충돌했을때
			if (_other.tag == "BOSS")
			{
				Debug.Log("Boss Collision!");
				
				Transform parent = _other.transform.root;
				Boss bossScript = parent.GetComponent<Boss>();
				
				if (bossScript.isCollisionAvailable == true)
				{
					cp_gameManager.SendMessage("OnCharacterCollisionWithBoss", parent.gameObject);
				}
			}

			// 캐릭터가 InstanceItem 과 충돌했을때
			if (_other.tag == "INSTANCE_ITEM")
			{
				Transform parent = _other.transform.root;
				cp_gameManager.SendMessage("OnCharacterCollisionWithInstanceItem", parent.gameObject);
			}
		}
		catch(Exception e_onTriggerEnter)
		{
			Debug.Log(e_onTriggerEnter);
		}
    }

    /// <summary>
    /// Every start of movement faces left first.
    /// </summary>
    public void startMoveCharacter()
    {
        this.stateOfCharacter = StateOfCharacter.Walkking;
        leftMove();
    }

	public void leftMove()
	{
		this.stateOfCharacter = StateOfCharacter.Walkking;
		this.direction = DirectionCharacter.Left;
		// Only the one-hand and two-hand kinds switch clips; ProjectileAttack keeps the clip
		// already playing.
		if (this.kindOf == GlobalHeader.CharacterType.OneHandAttack)
		{
			OWN_animation.CrossFade("anim_character_onehand_walk");
		}
		else if (this.kindOf == GlobalHeader.CharacterType.TwoHandAttack)
		{
			OWN_animation.CrossFade("anim_character_twohand_walk");
		}

		// The x scale gives the facing: 1 for left here, and rightMove mirrors with -1.
		OWN_transform.localScale = new Vector3(1, 1, 1);
		
		// Turning cancels any horizontal bounce, so walking takes over from the next frame.
		HOTween.Kill(TweenID_GARO_BOUNCE);
		bounceGaroPower = 0f;
	}

	public void rightMove()
	{
		this.direction = DirectionCharacter.Right;
		this.stateOfCharacter = StateOfCharacter.Walkking;
		if (this.kindOf == GlobalHeader.CharacterType.OneHandAttack)
		{
			OWN_animation.CrossFade("anim_character_onehand_walk");
		}
		else if (this.kindOf == GlobalHeader.CharacterType.TwoHandAttack)
		{
			OWN_animation.CrossFade("anim_character_twohand_walk");
		}
		OWN_transform.localScale = new Vector3(-1, 1, 1);

		HOTween.Kill(TweenID_GARO_BOUNCE);
		bounceGaroPower = 0f;
	}

	public void stopMove()
	{
		this.stateOfCharacter = StateOfCharacter.RestWait;
		this.direction = DirectionCharacter.Stop;
		// Uses the one-hand rest clip for every character kind.
		OWN_animation.CrossFade("anim_character_onehand_rest");
	}

	public void jumpping()
	{
		// Jumps only start from the ground, which rules out double jumps; Update moves the state
		// on to AirFly and back to Ground.
		if (this.jumpState != JumpState.Ground)
		{
			return;
		}
		
		cp_gameManager.cp_soundManagerEffect.Jump();

		this.jumpState = JumpState.Up;
	}

	public void stun()
	{
		// Saves the facing, stops the character and disables both weapons; after 3 seconds
		// Callback_FinishStunTime undoes this unless mujukBlinkStateWithTime ends the stun first.
		cp_stuneffect.gameObject.SetActive(true);
		prevDirectionBecauseStun = direction;
		this.stateOfCharacter = StateOfCharacter.Stun;
		this.direction = DirectionCharacter.Stop;
		OWN_animation.Play("anim_character_stun");
		Invoke("Callback_FinishStunTime", 3f);

		if (cp_weaponLeft != null)
		{
			cp_weaponLeft.SetIsCanAttack(false);
		}
		
		if (cp_weaponRight != null)
		{
			cp_weaponRight.SetIsCanAttack(false);
		}
	}

	/// <summary>
	/// Launches up and to the left with speeds scaled by the two multipliers, for example 1 and 1
	/// give -700 and 1700. Both speeds fall linearly to 0 over _time, and the invulnerable blink
	/// can run for the same _time.
	/// </summary>
	public void bounceLeftUpper(bool _isMujukState, float _time, float _multiplyGaroPower, float _multiplySeroPower)
	{
		try
		{
			bounceGaroPower = -700f * _multiplyGaroPower;
			bounceSeroPower = 1700f * _multiplySeroPower;
			jumpState = JumpState.AirFly;
			
			Tweener tweener1 = HOTween.To(this, _time, new TweenParms().Prop("bounceGaroPower", 0));
			tweener1.intId = TweenID_GARO_BOUNCE;
			tweener1.Play();
			
			Tweener tweener2 = HOTween.To(this, _time, new TweenParms().Prop("bounceSeroPower", 0));
			tweener2.intId = TweenID_SERO_BOUNCE;
			tweener2.Play();
			
			if (_isMujukState == true)
			{
				mujukBlinkStateWithTime(_time);
			}
		}
		catch(Exception e_bounceLeftUpper)
		{
			Debug.Log(e_bounceLeftUpper);
		}
	}
	
	/// <summary>
	/// Mirror of bounceLeftUpper with a positive horizontal speed; the vertical speed and the tween
	/// IDs are the same.
	/// </summary>
	public void bounceRightUpper(bool _isMujukState, float _time, float _multiplyGaroPower, float _multiplySeroPower)
	{
		try
		{
			bounceGaroPower = +700f * _multiplyGaroPower;
			bounceSeroPower = +1700f * _multiplySeroPower;
			jumpState = JumpState.AirFly;
			
			Tweener tweener1 = HOTween.To(this, _time, new TweenParms().Prop("bounceGaroPower", 0));
			tweener1.intId = TweenID_GARO_BOUNCE;
			tweener1.Play();
			
			Tweener tweener2 = HOTween.To(this, _time, new TweenParms().Prop("bounceSeroPower", 0));
			tweener2.intId = TweenID_SERO_BOUNCE;
			tweener2.Play();
			
			if (_isMujukState == true)
			{
				mujukBlinkStateWithTime(_time);
			}
		}
		catch(Exception e_bounceRightUpper)
		{
			Debug.Log(e_bounceRightUpper);
		}
	}
	
	public void mujukBlinkStateWithTime(float _time)
	{
		try
		{
			// Ending a stun here calls leftMove or rightMove, which kill the horizontal bounce
			// tween and zero bounceGaroPower, so after a bounce on a stunned character only the
			// vertical part stays.
			if (this.stateOfCharacter == StateOfCharacter.Stun)
			{
				CancelInvoke("Callback_FinishStunTime");
				Callback_FinishStunTime();
			}
			
			this.stateOfCharacter = StateOfCharacter.MujukBlink;
			
			// Every tk2dSprite under the character, the box and the weapons included, gets its own
			// blink sequence.
			tk2dSprite[] allTk2dSprite = OWN_gameobject.GetComponentsInChildren<tk2dSprite>();
			foreach(tk2dSprite tk2dSpriteOne in allTk2dSprite)
			{
				Sequence blinkSequence = new Sequence();
				
				Tweener blinkIn = HOTween.To(tk2dSpriteOne, 0.1f, new TweenParms().Prop("color", new Color(1,0,0,0)).Delay(0.1f));
				Tweener blinkOut = HOTween.To(tk2dSpriteOne, 0.1f, new TweenParms().Prop("color", new Color(1,1,1,1)).Delay(0.2f));
				
				blinkSequence.Append(blinkIn);
				blinkSequence.Append(blinkOut);
				
				// One blink cycle lasts 0.5 seconds (0.1 delay, 0.1 fade, 0.2 delay, 0.1 fade), so
				// the loop count covers the invulnerable time; e.g. 1.0 second gives 1 + 2 = 3 loops.
				blinkSequence.loops = 1 + (int)(_time/0.5f);
				blinkSequence.Play();
			}
			
			// With the collider off no triggers fire, so the character cannot be hit until
			// callback_AfterFinishMujukBlinkTime turns it back on after _time.
			collider.enabled = false;
			
			Invoke("callback_AfterFinishMujukBlinkTime", _time);
		}
		catch(Exception e_mujukBlinkStateWithTime)
		{
			Debug.Log(e_mujukBlinkStateWithTime);
		}
		
	}






	// Setting ---------------------------------------------------------------------------------------------
	public void SetWeaponWithKindOf(GlobalHeader.WeaponKindOf _kindOf)
	{
		// Any weapons already held are destroyed first, so a call swaps weapons instead of adding
		// them.
		if (OWN_weaponRight != null)
		{
			Destroy(OWN_weaponRight);
			OWN_weaponRight = null;
			cp_weaponRight = null;
		}
		
		if (OWN_weaponLeft != null)
		{
			Destroy(OWN_weaponLeft);
			OWN_weaponLeft = null;
			cp_weaponLeft = null;
		}

		weaponKindOf = _kindOf;
		string path = string.Empty;
		if (_kindOf == GlobalHeader.WeaponKindOf.Hand)
		{
			path = "Prefabs/Weapons/Hand";
		}
		else if (_kindOf == GlobalHeader.WeaponKindOf.CutterKnife)
		{
			path = "Prefabs/Weapons/CutterKnife";
		}
		else if (_kindOf == GlobalHeader.WeaponKindOf.Hammer)
		{
			path = "Prefabs/Weapons/Hammer";
		}
		else if (_kindOf == GlobalHeader.WeaponKindOf.Pung)
		{
			path = "Prefabs/Weapons/Pung";
		}
		else if (_kindOf == GlobalHeader.WeaponKindOf.Paru)
		{
			path = "Prefabs/Weapons/Paru";
		}
		else if (_kindOf == GlobalHeader.WeaponKindOf.GoldBat)
		{
			path = "Prefabs/Weapons/GoldBat";
		}
		else if (_kindOf == GlobalHeader.WeaponKindOf.Chicken)
		{
			path = "Prefabs/Weapons/Chicken";
		}

		// The right-hand weapon is always created. When facing Right it gets a 180,0,180 rotation
		// so it matches the mirrored body; a left-hand copy is added only for TwoHandAttack.
		OWN_weaponRight = Instantiate(Resources.Load(path), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		Transform weaponAnchor = transform.FindChild("Body/RightArmAnchor/RightArm/RightWeaponAnchor");
		OWN_weaponRight.transform.parent = weaponAnchor;
		OWN_weaponRight.transform.localPosition = Vector3.zero;
		OWN_weaponRight.transform.localEulerAngles = Vector3.zero;
		if (direction == DirectionCharacter.Right)
		{
			OWN_weaponRight.transform.localEulerAngles = new Vector3(180, 0, 180);
		}
		cp_weaponRight = OWN_weaponRight.GetComponent<Weapon>();

		if (kindOf == GlobalHeader.CharacterType.TwoHandAttack)
		{
			OWN_weaponLeft = Instantiate(Resources.Load(path), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			Transform weaponAnchor2 = transform.FindChild("Body/LeftArmAnchor/LeftArm/LeftWeaponAnchor");
			OWN_weaponLeft.transform.parent = weaponAnchor2;
			OWN_weaponLeft.transform.localPosition = Vector3.zero;
			OWN_weaponLeft.transform.localEulerAngles = Vector3.zero;
			if (direction == DirectionCharacter.Right)
			{
				OWN_weaponLeft.transform.localEulerAngles = new Vector3(180, 0, 180);
			}
			cp_weaponLeft = OWN_weaponLeft.GetComponent<Weapon>();
		}
	}

	public void SetSpikeShoes()
	{
		// Nothing here removes shoes added earlier, so each call attaches another pair.
		isEquipSpikeShoes = true;
		string path = "Prefabs/Accesory_Character/SpikeShoes";

		GameObject leftShoes = Instantiate(Resources.Load(path), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		GameObject rightShoes = Instantiate(Resources.Load(path), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

		Transform leftShoesAnchor = transform.FindChild("Body/LeftLegAnchor/LeftLeg/LeftShoesAnchor");
		Transform rightShoesAnchor = transform.FindChild("Body/RightLegAnchor/RightLeg/RightShoesAnchor");

		leftShoes.transform.parent = leftShoesAnchor;
		rightShoes.transform.parent = rightShoesAnchor;
		leftShoes.transform.localPosition = Vector3.zero;
		leftShoes.transform.localEulerAngles = Vector3.zero;
		
		rightShoes.transform.localPosition = Vector3.zero;
		rightShoes.transform.localEulerAngles = Vector3.zero;
	}

	public bool GetIsEnergyFull()
	{
		bool result = false;

		// Only an exact match counts as full; an energyCurrent above energyMax returns false.
		if (energyCurrent == energyMax)
		{
			result = true;
		}

		return result;
	}

	public void SpeedUpBecauseSpeedPortion()
	{
		// A second portion during an active one only restarts the timer, so the 100 bonus is never
		// added twice.
		if (isSpeedPortionState == true)
		{
			CancelInvoke("Callback_FinishSpeedUpTime");
			Invoke ("Callback_FinishSpeedUpTime", GlobalHeader.GLOBAL_SPEED_PORTION_TIME);
		}
		else
		{
			speedOfWalk = speedOfWalk + ADDED_SPEEDPORTION_SPEED;
			OWN_animation["anim_character_onehand_walk"].speed = 2;
			OWN_animation["anim_character_twohand_walk"].speed = 2;
			speedPortion.transform.renderer.enabled = true;
			CancelInvoke("Callback_FinishSpeedUpTime");
			Invoke ("Callback_FinishSpeedUpTime", GlobalHeader.GLOBAL_SPEED_PORTION_TIME);
		}

		isSpeedPortionState = true;
	}

	/// <summary>
	/// No guard against repeats here: each call adds another 200 and needs its own
	/// SpeedNormalForFeverTime.
	/// </summary>
	public void SpeedUpBecauseFever()
	{
		isFeverTime = true;
		speedOfWalk = speedOfWalk + ADDED_FEVERTIME_SPEED;
		OWN_animation["anim_character_onehand_walk"].speed = 2;
		OWN_animation["anim_character_twohand_walk"].speed = 2;
	}

	public void SpeedNormalForSpeedPortion()
	{
		// Walk clips stay at double speed while fever is still active. For example, with both
		// boosts at base 300, ending the portion leaves 500 and keeps the clips at speed 2.
		speedOfWalk = speedOfWalk - ADDED_SPEEDPORTION_SPEED;
		if (isFeverTime == false)
		{
			OWN_animation["anim_character_onehand_walk"].speed = 1;
			OWN_animation["anim_character_twohand_walk"].speed = 1;
		}
		speedPortion.transform.renderer.enabled = false;
		isSpeedPortionState = false;
	}

	public void SpeedNormalForFeverTime()
	{
		isFeverTime = false;
		speedOfWalk = speedOfWalk - ADDED_FEVERTIME_SPEED;
		// Clips go back to normal speed only when no speed portion is still running.
		if (isSpeedPortionState == false)
		{
			OWN_animation["anim_character_onehand_walk"].speed = 1;
			OWN_animation["anim_character_twohand_walk"].speed = 1;
		}
	}

	/// <summary>
	/// Invoked after the invulnerable time. It sets Walkking without checking the current state,
	/// and it restores the collider and the weapons' ability to attack.
	/// </summary>
	public void callback_AfterFinishMujukBlinkTime()
	{
		try
		{
			collider.enabled = true;
			this.stateOfCharacter = StateOfCharacter.Walkking;

			cp_weaponRight.SetIsCanAttack(true);
			if (cp_weaponLeft != null)
			{
				cp_weaponLeft.SetIsCanAttack(true);
			}
		}
		catch(Exception e_callback_AfterFinishMujukBlinkTime)
		{
			Debug.Log(e_callback_AfterFinishMujukBlinkTime);
		}
	}

	public void Callback_FinishSpeedUpTime()
	{
		SpeedNormalForSpeedPortion();
	}

	private void Callback_FinishStunTime()
	{
		try
		{
			cp_stuneffect.gameObject.SetActive(false);

			if (cp_weaponLeft != null)
			{
				cp_weaponLeft.SetIsCanAttack(true);
			}
			
			if (cp_weaponRight != null)
			{
				cp_weaponRight.SetIsCanAttack(true);
			}

			// A saved Stop, like Right, resumes as rightMove; only Left resumes to the left.
			if (prevDirectionBecauseStun == DirectionCharacter.Left)
			{
				leftMove();
			}
			else
			{
				rightMove();
			}
		}
		catch(Exception e_callback_FinishStunTime)
		{
			Debug.Log(e_callback_FinishStunTime);
		}
	}
}
