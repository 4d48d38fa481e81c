/*
 * Plays one-shot effect clips through three AudioSources. Each public method checks the shared
 * sound switch cached in Awake, then plays a fixed clip on a fixed source. audio1 plays jump,
 * alarm, coin, good-box letter, coin box, monster kill, purple-jump, earthquake and plant-boss
 * fire sounds. audioSourceSnowBoss plays the snow-boss clips plus game start, window open and
 * button click. audio2 plays the rest. PlayOneShot lets clips overlap on one source, so a new call
 * never cuts off an earlier one, and each source's volume applies to every clip routed to it.
 */
using UnityEngine;

public class SoundManagerForEffect : MonoBehaviour {
	
	/// <summary>
	/// Sources come from outside this component; one left unassigned makes every method routed to
	/// it throw once sound is on.
	/// </summary>
	public AudioSource audio1;
	public AudioSource audio2;
	public AudioSource audioSourceSnowBoss;

	/// <summary>
	/// Clip fields are only read here, so each must be set on the component for its method to be
	/// heard.
	/// </summary>
	public AudioClip clip_jump;  
	public AudioClip clip_alarm; 
	public AudioClip clip_eatCoin;
	public AudioClip clip_goodBoxLetterAppear;
	public AudioClip clip_coinBoxOpen; 
	public AudioClip clip_coinAppear;
	public AudioClip clip_coinboxDropGround;
	public AudioClip clip_monsterKill; 
	public AudioClip clip_levelUp;
	public AudioClip clip_collision_shield_weapon;
	public AudioClip clip_gameover;
	public AudioClip clip_coinboxplane; 
	public AudioClip clip_bomb;
	public AudioClip clip_characterReceiveDamage;
	public AudioClip clip_SnowBossIceMujuk;
	public AudioClip clip_SnowBossDrop;
	public AudioClip clip_SnowBossFireIce;
	public AudioClip clip_GameStartSound;
	public AudioClip clip_WindowOpen;
	public AudioClip clip_buttonCLick1;
	public AudioClip clip_fromDownMonsterAppear;
	public AudioClip clip_PurpleJumpMon_Jump;  
	public AudioClip clip_Earthquake;   
	public AudioClip clip_plantzboss_fire;  
	public AudioClip clip_MachineBigLeg_WhenOut;  
	public AudioClip clip_MachineBigLeg_OnGround;  
	public AudioClip clip_ironPinPanel;  
	public AudioClip clip_crazyDogBark;  
	public AudioClip clip_skincannonFire;   
	public AudioClip clip_rockDestroy;  
	public AudioClip clip_machineBossFire;   
	public AudioClip clip_topniFire;  
	public AudioClip clip_mysteryboss_disappear;   
	public AudioClip clip_mysteryboss_appear;   
	public AudioClip clip_mysteryboss_fire;
	public AudioClip clip_baloon_pop;   
	public AudioClip clip_instanceitem_eat; 

	/// <summary>
	/// Holds the shared settings object that all methods read.
	/// </summary>
	private MyShared share;
	
	
	/// <summary>
	/// Every method dereferences share, so none may run before Awake.
	/// </summary>
	void Awake() {
		this.share = MyShared.shared();
	}
	
	
	/// <summary>
	/// isSoundEnable is read on each call, so switching sound off affects the next effect but does
	/// not stop clips already playing.
	/// </summary>
	public void Jump() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio1.PlayOneShot(this.clip_jump);
	}
	
	
	public void Alarm() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio1.PlayOneShot(this.clip_alarm);
	}
	
	
	public void EatCoin() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}

		this.audio1.PlayOneShot(this.clip_eatCoin);
	}
	
	
	public void GoodBoxLetterAppear() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio1.PlayOneShot(this.clip_goodBoxLetterAppear);
	}
	
	
	public void CoinBoxOpen() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio1.PlayOneShot(this.clip_coinBoxOpen);
	}
	
	
	public void CoinAppear() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio1.PlayOneShot(this.clip_coinAppear);
	}
	
	
	public void CoinBoxDropGround() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio1.PlayOneShot(this.clip_coinboxDropGround);
	}
	
	
	public void MonsterKill() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio1.PlayOneShot(this.clip_monsterKill);
	}
	
	
	/// <summary>
	/// From here audio2 takes over; level-up, shield clash, game over and damage sounds can overlap
	/// on that source.
	/// </summary>
	public void LevelUp() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_levelUp);
	}
	
	
	public void CollisionShieldAndWeapon() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_collision_shield_weapon);
	}
	
	
	public void GameOver() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_gameover);
	}
	
	
	public void CoinBoxPlaneFly() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_coinboxplane);
	}
	
	
	public void CharacterReceiveDamage() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_characterReceiveDamage);
	}
	
	
	public void Bomb() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		# region

		this.audio2.PlayOneShot(this.clip_bomb);
		
		#endregion
	}
	
	
	/// <summary>
	/// The three snow-boss sounds share their own source, so they mix apart from audio1 and audio2.
	/// </summary>
	public void SnowBossIceMujuk() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		
		#region
		this.audioSourceSnowBoss.PlayOneShot(this.clip_SnowBossIceMujuk);
		#endregion
	}
	
	
	public void SnowBossDrop() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		
		#region
		this.audioSourceSnowBoss.PlayOneShot(this.clip_SnowBossDrop);
		#endregion
	}
	
	
	public void SnowBossFireIce() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}


		# region
		this.audioSourceSnowBoss.PlayOneShot(this.clip_SnowBossFireIce);
		#endregion
	}
		
	
	/// <summary>
	/// Game start, window open and button click also go through audioSourceSnowBoss, so that
	/// source's settings apply to these UI sounds.
	/// </summary>
	public void GameStartSound() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}


		# region
		this.audioSourceSnowBoss.PlayOneShot(this.clip_GameStartSound);
		#endregion
	}


	public void WindowOpen() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}

		# region
		this.audioSourceSnowBoss.PlayOneShot(this.clip_WindowOpen);
		#endregion
	} 
	
	
	/// <summary>
	/// Called by the shop and other UI on each button press; with sound off it returns before
	/// touching the source.
	/// </summary>
	public void ButtonClick1() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}

		# region
		this.audioSourceSnowBoss.PlayOneShot(this.clip_buttonCLick1);
		#endregion
	} 
	
	
	public void FromDownMonsterAppear() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_fromDownMonsterAppear);
	}
	
	
	/// <summary>
	/// Uses audio1 like the coin and kill sounds, unlike the monster appearance just above.
	/// </summary>
	public void PurpleJumpMonJump() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio1.PlayOneShot(this.clip_PurpleJumpMon_Jump);
	}
	
	
	public void Earthquake() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio1.PlayOneShot(this.clip_Earthquake);
	}
	
	
	/// <summary>
	/// Plant-boss fire is on audio1, while the machine, mystery and other boss fire sounds below
	/// are on audio2.
	/// </summary>
	public void PlantzBossFire() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio1.PlayOneShot(this.clip_plantzboss_fire);
	}
	
	
	/// <summary>
	/// Both big-leg sounds use audio2, so landing and leaving can overlap each other and the boss
	/// fire sounds.
	/// </summary>
	public void MachienBigLegOnGround() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_MachineBigLeg_OnGround);
	}
	
	public void MachienBigLegWhenOut() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_MachineBigLeg_WhenOut);
	}
	
	
	public void IronPinPanelMove() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_ironPinPanel);
	}
	
	
	public void CrazyDogBark() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_crazyDogBark);
	}
	
	
	public void SkinCannonFire() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_skincannonFire);
	}
	
	
	public void RockDestroy() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_rockDestroy);
	}

	
	public void MachineBossFire() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_machineBossFire);
	}
	
	public void TopniFire() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_topniFire);
	}
	
	
	/// <summary>
	/// The three mystery-boss sounds share audio2, so appear, fire and disappear can overlap.
	/// </summary>
	public void MysteryBossFire() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_mysteryboss_fire);
	}
	
	public void MysteryBossDisappear() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_mysteryboss_disappear);
	}
	
	
	public void MysteryBossAppear() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_mysteryboss_appear);
	}
	
	
	/// <summary>
	/// Balloon pop and instant-item pickup close the audio2 group and follow the same
	/// gate-then-PlayOneShot pattern as every other method.
	/// </summary>
	public void BaloonPop() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_baloon_pop);
	}
	
	
	public void InstanceItemEat() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio2.PlayOneShot(this.clip_instanceitem_eat);
	}
}
