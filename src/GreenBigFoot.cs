/*
 * Sets up a large foot obstacle whose animation speed grows with the stage rotation. It reacts to
 * landing with a sound and a camera shake, and removes itself when the animation finishes.
 */
using UnityEngine;

public class GreenBigFoot : Obstacles 
{

	void Start ()
	{
		// 수치 조절 
		MyShared share = MyShared.shared ();
		// Counts 1 to 4 give speeds 1.0, 1.4, 1.8 and 2.1; any other count gives 2.5.
		if( share.rotationStageCount == 1 )
		{
			gameObject.animation[ "anim_obstacle_greenBigFoot" ].speed =  1.0f;		
		}else if( share.rotationStageCount == 2 )
		{
			gameObject.animation[ "anim_obstacle_greenBigFoot" ].speed =  1.4f;	
		}else if( share.rotationStageCount == 3 )
		{
			gameObject.animation[ "anim_obstacle_greenBigFoot" ].speed =  1.8f;	
		}else if( share.rotationStageCount == 4 )
		{
			gameObject.animation[ "anim_obstacle_greenBigFoot" ].speed =  2.1f;	
		}else{
			gameObject.animation[ "anim_obstacle_greenBigFoot" ].speed =  2.5f;	
		}
		
		
		
		
		// 초기 위치 지정
		transform.position = new Vector3 ( Random.Range(50,910) , 270 , -8);
	}
	
	void Update () 
	{
	
	}
	
	// 애니메이션이 해당 동작에 도착하면 호출된다.
	public void OnArriveOnGround()
	{
		// 소리 , 진동 이펙트 효과 전달
		GameManager cp = GameManager.GetGameManager_cp();
		cp.cp_soundManagerEffect.SnowBossDrop();
		
		GameObject gameObj = GameObject.FindWithTag( "MainCamera" );
		// Shakes the object tagged MainCamera by up to 8 on x and 10 on y for 0.4 seconds, so the
		// landing feels heavy.
		iTween.ShakePosition( gameObj , iTween.Hash( "x" , 8 , "y" , 10 , "time" , 0.4f , "easetype" , iTween.EaseType.linear ) );
	}
	
	
	// 이 몹의 애니메이션이 종료되면 호출된다.
	public void OnFinishAnimation()
	{
		Destroy( this.gameObject );
	}
}
