/*
 * Sets up a rock-throwing monster that enters from a random side wall. On a stage-based interval
 * it plays a throw animation. When Callback_Animation_Finish_FireMotion runs, it returns to the
 * rest clip and launches a rock at a random ground point.
 */
using UnityEngine;

public class TwoSideRockThrow : Monster 
{
	public tk2dSprite cp_rock;
	
	public float intervalFireBullet; // 몬스터의 공격 간격
	
	public float speedOfThrowRock; // 발사되는 돌덩이 총알의 속도 
	
	
	Transform OWN_transform;
	
	void Awake()
	{
		MyShared share = MyShared.shared ();
		// Higher counts throw more often and faster, from every 5 seconds at speed 500 down to 1.7
		// seconds at 650 for any count outside 1 to 4.
		if( share.rotationStageCount == 1 )
		{
			intervalFireBullet = 5.0f;
			speedOfThrowRock = 500;
		}else if( share.rotationStageCount == 2 )
		{
			intervalFireBullet = 4.0f;
			speedOfThrowRock = 530;
		}else if( share.rotationStageCount == 3 )
		{
			intervalFireBullet = 3.0f;
			speedOfThrowRock = 560;
		}else if( share.rotationStageCount == 4 )
		{
			intervalFireBullet = 2.5f;
			speedOfThrowRock = 600;
		}else{
			intervalFireBullet = 1.7f;
			speedOfThrowRock = 650;
		}
		
		OWN_transform = transform;
		
		// The thrower stands at y 320, higher than the cannon's 270, and walks 110 units in from
		// the edge.
		int a = Random.Range (0,2);
		if( a == 0 )
		{
			OWN_transform.position = new Vector3( 1020 + Random.Range (-10,10) , 320, -8);
			OWN_transform.localScale = new Vector3( -1 , 1 , 1 );
			direction = Monster.DirectionOfMonster.Left;
			iTween.MoveBy( gameObject , new Vector3( -110,0,0) , 2.0f );
		}else{
			OWN_transform.position = new Vector3( -60 + Random.Range (-10,10) , 320, -8);
			OWN_transform.localScale = new Vector3( 1 , 1 , 1 );
			direction = Monster.DirectionOfMonster.Right;
			iTween.MoveBy( gameObject , new Vector3( 110,0,0) , 2.0f );
		}
		
		InfoTable.SettingMonsterProperties( this , kindOf );
		
		// The first throw waits a full interval, so at stage 1 the first rock comes 5 seconds
		// after spawn.
		InvokeRepeating( "SchedulerThrowRock" , intervalFireBullet , intervalFireBullet );
	}
	
	public void SchedulerThrowRock()
	{
		// Only starts the throw clip; the rock is not spawned until the fire-motion callback runs.
		animation.CrossFade( "anim_rockthrower_fire_bullet" );
	}
	
	public void Callback_Animation_Finish_FireMotion()
	{
		if( ! transform.gameObject.activeSelf ) return;
		
		animation.CrossFade( "anim_rockthrower_rest" );
		
		GameObject gameObj;
		
		// The target x is 150 to 809 on the ground line at y 270, chosen separately for each
		// throw.
		Vector3 exitPosition = new Vector3( Random.Range( 150 , 810 ) , 270 , OWN_transform.position.z );
		
		if( direction == Monster.DirectionOfMonster.Left )
		{
			// The rock starts 40 units ahead of the monster in its facing direction and 90 units
			// above it.
			gameObj = (GameObject)Instantiate( Resources.Load( "Prefabs/Bullets/Bullet_Rock" ) , 
							new Vector3(OWN_transform.position.x-40,OWN_transform.position.y+90,-8) , Quaternion.Euler( 0 , 0 , 0 ) );
		}else{
			gameObj = (GameObject)Instantiate( Resources.Load( "Prefabs/Bullets/Bullet_Rock" ) , 
							new Vector3(OWN_transform.position.x+40,OWN_transform.position.y+90,-8) , Quaternion.Euler( 0 , 0 , 0 ) );
		}
		
		Bullet_Rock rock = gameObj.GetComponent<Bullet_Rock>();
		rock.ShootRock( exitPosition , speedOfThrowRock );
	}
	

}
