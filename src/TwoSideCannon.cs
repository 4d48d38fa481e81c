/*
 * Sets up a cannon monster that enters from one side wall and fires shells across the screen.
 * Awake picks the fire interval and shell flight time from the stage rotation, places the monster
 * just off a random edge, walks it 100 units in, and schedules firing. SchedulerBulletFire spawns
 * a shell and moves it 1000 units toward the far side.
 */
using UnityEngine;
using System.Collections;

public class TwoSideCannon : Monster 
{
	
	public float intervalFireBullet; // 몬스터의 공격 간격
	
	
	Transform OWN_transform;
	
	float timeOfBulletFly;
	
	GameManager cp_gameManager; 
	void Awake()
	{
		MyShared share = MyShared.shared ();
		// Higher counts shorten both the fire interval and the flight time; counts of 5 or more
		// and 0 or below share the fastest values, 2.5 and 2.0 seconds.
		if( share.rotationStageCount == 1 )
		{
			intervalFireBullet = 5.0f;
			timeOfBulletFly = 4.0f;
		}else if( share.rotationStageCount == 2 )
		{
			intervalFireBullet = 4.0f;
			timeOfBulletFly = 3.50f;
		}else if( share.rotationStageCount == 3 )
		{
			intervalFireBullet = 3.5f;
			timeOfBulletFly = 3.0f;
		}else if( share.rotationStageCount == 4 )
		{
			intervalFireBullet = 3.0f;
			timeOfBulletFly = 2.5f;
		}else{
			intervalFireBullet = 2.5f;
			timeOfBulletFly = 2.0f;
		}
		
		cp_gameManager = GameManager.GetGameManager_cp ();
		
		OWN_transform = transform;
		
		int a = Random.Range (0,2);
		if( a == 0 )
		{
			// The jitter is -10 to 9, so the monster starts at x 1010 to 1029 facing left, or at
			// -70 to -51 facing right.
			OWN_transform.position = new Vector3( 1020 + Random.Range (-10,10) , 270, -8);
			OWN_transform.localScale = new Vector3( -1 , 1 , 1 );
			direction = Monster.DirectionOfMonster.Left;
			iTween.MoveBy( gameObject , new Vector3( -100,0,0) , 2.0f );
		}else{
			OWN_transform.position = new Vector3( -60 + Random.Range (-10,10) , 270, -8);
			OWN_transform.localScale = new Vector3( 1 , 1 , 1 );
			direction = Monster.DirectionOfMonster.Right;
			iTween.MoveBy( gameObject , new Vector3( 100,0,0) , 2.0f );
		}
		
		
		InfoTable.SettingMonsterProperties( this , kindOf );
		// The first shot comes at 3 seconds; the repeat rate is read once here, so a later change
		// to intervalFireBullet has no effect.
		InvokeRepeating( "SchedulerBulletFire" , 3.0f , intervalFireBullet );
	}
	
	public void SchedulerBulletFire()
	{
		// Skips firing while the object is inactive.
		if( ! transform.gameObject.activeSelf ) return;
		
		float jumpTime = timeOfBulletFly;

		cp_gameManager.cp_soundManagerEffect.SkinCannonFire ();
		
		if( direction == Monster.DirectionOfMonster.Left )
		{	
			GameObject gameObj = (GameObject)Instantiate( Resources.Load( "Prefabs/Bullets/Bullet_SkinCannon" ) , 
							new Vector3(OWN_transform.position.x,OWN_transform.position.y + 50,-8) , Quaternion.Euler( 0 , 0 , 0 ) );
			
			Hashtable hash = new Hashtable();
			// The shell crosses 1000 units in jumpTime seconds: 250 units a second at stage 1 and
			// 500 at the fastest setting.
			hash.Add("x" , -1000 );
			hash.Add("time" , jumpTime );
			hash.Add("space" , Space.World );
			hash.Add("easetype" , iTween.EaseType.linear );
			iTween.MoveBy( gameObj , hash );
			
			// Destroys the shell when its tween ends, so shells do not pile up off screen.
			Destroy( gameObj , jumpTime );
		}else{
			GameObject gameObj = (GameObject)Instantiate( Resources.Load( "Prefabs/Bullets/Bullet_SkinCannon" ) , 
							new Vector3(OWN_transform.position.x,OWN_transform.position.y + 50,-8) , Quaternion.Euler( 0 , 0 , 0 ) );
			
			Hashtable hash = new Hashtable();
			hash.Add("x" , 1000 );
			hash.Add("time" , jumpTime );
			hash.Add("space" , Space.World );
			hash.Add("easetype" , iTween.EaseType.linear );
			iTween.MoveBy( gameObj , hash );
			
			Destroy( gameObj , jumpTime );
		}
		
	}
}
