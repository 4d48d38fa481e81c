/*
 * Drives a monster that moves among four ground spots, switching between hiding, resting and
 * jumping. Awake puts it in Hiding with collision off. Start places it at a random spot and starts
 * a scheduler that ticks once a second after 2.5 seconds. ChangeState applies each state's
 * animation and collider setting, and a jump's completion callback returns it to resting.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class HideAndJump : Monster 
{
	
	Vector3 pos1;
	Vector3 pos2;
	Vector3 pos3;
	Vector3 pos4;
	
	Transform OWN_transform;
	GameObject OWN_gameObject;
	
	GameManager cp_gameManager;
	
	float timeOfJump = 1.0f;
	
	void Awake()
	{
		isCollisionAvailable = false;
		stateOfMonster = Monster.StateOfMonster.Hiding;
		
		OWN_transform = transform;
		OWN_gameObject = gameObject;
		cp_gameManager = GameManager.GetGameManager_cp ();
	}
	
	
	// Use this for initialization
	void Start() 
	{
		// 수치 조정
		pos1 = new Vector3( 75 + Random.Range (-30,30) , 270 , -8.0f );
		// Each spot is jittered by -30 to 29 on x once, at Start, and stays fixed for the life of
		// the monster.
		pos2 = new Vector3( 370 + Random.Range (-30,30) , 270 , -8.0f );
		pos3 = new Vector3( 640 + Random.Range (-30,30) , 270 , -8.0f );
		pos4 = new Vector3( 888 + Random.Range (-30,30) , 270 , -8.0f );
		
		Vector3 currentPosition;
		// Draws 0 to 4, so draws 3 and 4 both pick pos4, and the rightmost spot is twice as likely
		// as each of the others.
		int whereStart = Random.Range (0,5);
		if( whereStart == 0 )
		{
			currentPosition = pos1;
		}else if( whereStart == 1 ) 
		{
			currentPosition = pos2;
		}else if( whereStart == 2 )
		{
			currentPosition = pos3;
		}else{
			currentPosition = pos4;
		}
		
		OWN_transform.position = currentPosition;
		
		InfoTable.SettingMonsterProperties( this , kindOf );
		
		// Ticks every second after an initial 2.5-second delay; Monster.OnDisable cancels the
		// ticks.
		InvokeRepeating( "SchedulerChangeState" , 2.5f , 1.0f );
	}
	
	
	
	// 상태를 변경한다.
	public void ChangeState( Monster.StateOfMonster _state )
	{
		stateOfMonster = _state;
		
		if( _state == Monster.StateOfMonster.Hiding )
		{
			// 숨기 상태
			tk2dAnimatedSprite anim =  OWN_gameObject.GetComponent <tk2dAnimatedSprite>();
			anim.Play("hide");
			// FlipX runs on every entry to Hiding, so the sprite's facing toggles each time it
			// hides.
			anim.FlipX();
			
			isCollisionAvailable = false;
			collider.enabled = false;
		}else if( _state == Monster.StateOfMonster.Jumping )
		{
			// 점프 상태
			if( ! transform.gameObject.activeSelf ) return;
			
			cp_gameManager.cp_soundManagerEffect.PurpleJumpMonJump();
			
			Vector3 currentPosition;
			// Draws 0 to 3, so the final else branch is never reached.
			int whereStart = Random.Range (0,4);
			if( whereStart == 0 )
			{
				currentPosition = pos1;
			}else if( whereStart == 1 ) 
			{
				currentPosition = pos2;
			}else if( whereStart == 2 )
			{
				currentPosition = pos3;
			}else if( whereStart == 3 )
			{
				currentPosition = pos4;
			}else{
				currentPosition = pos4;
			}
			
			// The arc peaks at y 600, halfway along x; for example, a jump from x 370 to 888
			// passes through (629, 600) before landing.
			Vector3 middlePos = new Vector3( OWN_transform.position.x + (currentPosition.x - OWN_transform.position.x) / 2.0f , 600.0f , OWN_transform.position.z );
			Vector3[] paths = {middlePos , currentPosition};
			
			Hashtable hash = new Hashtable();
			hash.Add("path" , paths );
			hash.Add("time" , timeOfJump );
			hash.Add("easetype" , iTween.EaseType.linear );
			hash.Add("oncomplete" , "callback_AfterFinishJumpping" );
			iTween.MoveTo( OWN_gameObject , hash );
			
		}else if( _state == Monster.StateOfMonster.RestOnTheGround )
		{
			// 바닥에 쉬는 상태 
			tk2dAnimatedSprite anim =  OWN_gameObject.GetComponent <tk2dAnimatedSprite>();
			anim.Play("rest");
			
			isCollisionAvailable = true;
			collider.enabled = true;
		}
	}
	
	/// <summary>
	/// Jumping keeps the collision setting from resting, and only this callback returns the monster
	/// to a state the scheduler reacts to.
	/// </summary>
	public void callback_AfterFinishJumpping()
	{
		if( this == null ) return;
		ChangeState( Monster.StateOfMonster.RestOnTheGround );
	}
	
	
	void SchedulerChangeState()
	{
		if( this == null ) return;

		// Each tick changes state half the time. From Hiding it always surfaces to rest, and from
		// rest it hides or jumps with equal odds; while Jumping, ticks do nothing.
		int a = Random.Range (0,2);
		if( a == 0 ) // 상황을 변경
		{
			// 숨기
			if( stateOfMonster == Monster.StateOfMonster.Hiding )
			{
				ChangeState( Monster.StateOfMonster.RestOnTheGround );
			}else if( stateOfMonster == Monster.StateOfMonster.RestOnTheGround )
			{
				a = Random.Range (0,2);
				if( a == 0 )
				{
					ChangeState( Monster.StateOfMonster.Hiding );
				}else{
					ChangeState( Monster.StateOfMonster.Jumping );
				}
			}
		}
	}
	
}
