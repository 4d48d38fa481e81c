/*
 * Drives a monster that falls onto the ground line and then walks left and right. Awake scales
 * walkSpeed up by stage rotation. Start picks a facing and starts a scheduler that sometimes
 * reverses direction. ChangeState(Falling) runs a bounce-drop whose callback switches to Walking.
 * Update moves the monster only while it is Walking, reversing at the screen edges.
 */
using UnityEngine;

public class SpawnFromOtherMonFallWalkTwoSide : Monster 
{
	
	/// <summary>
	/// This sprite plays the walk animation; it must be assigned, or entering Walking fails.
	/// </summary>
	public tk2dAnimatedSprite monster;
	
	
	Transform OWN_transform;
	
	/// <summary>
	/// Base speed in units per second, before Awake scales it by stage.
	/// </summary>
	public float walkSpeed = 50;
	
	
	void Awake()
	{
		OWN_transform = transform;

		MyShared share = MyShared.shared ();
		// Counts 2 to 4 add 10, 20 and 30 percent, and any other count except 1 adds 40 percent;
		// with the default 50, stage 3 gives 60.
		if( share.rotationStageCount == 1 )
		{
			walkSpeed = walkSpeed;		
		}else if( share.rotationStageCount == 2 )
		{
			walkSpeed = walkSpeed + (walkSpeed * 0.1f);
		}else if( share.rotationStageCount == 3 )
		{
			walkSpeed = walkSpeed + (walkSpeed * 0.2f);
		}else if( share.rotationStageCount == 4 )
		{
			walkSpeed = walkSpeed + (walkSpeed * 0.3f);
		}else{
			walkSpeed = walkSpeed + (walkSpeed * 0.4f);
		}
	}

	// Use this for initialization
	void Start ()
	{
		int a = Random.Range (0,2);
		if( a == 0 )
		{
			direction = Monster.DirectionOfMonster.Left;
		}else{
			direction = Monster.DirectionOfMonster.Right;
		}
		
		InfoTable.SettingMonsterProperties( this , kindOf );
		
		// Checks every second after 3 seconds; with a one-in-three chance per tick, a walking
		// monster reverses about every 3 seconds on average.
		InvokeRepeating( "SchedulerChangeDirection" , 3.0f , 1.0f );
	}
	
	void SchedulerChangeDirection()
	{
		if( this == null ) return;
		
		if( stateOfMonster == Monster.StateOfMonster.Walking )
		{
			int a = Random.Range (0,3);
			if( a == 0 )
			{
				if( direction == Monster.DirectionOfMonster.Left )
				{
					rightWalk();
					// The effect spawns 5 units below the monster at the moment it turns.
					Instantiate( Resources.Load( "Prefabs/Effects/Effect_DirectionChangeForMonster" ) , 
						new Vector3( transform.position.x , transform.position.y-5f , -8) , Quaternion.Euler( 0 , 0 , 0 ) );
				}else if ( direction == Monster.DirectionOfMonster.Right )
				{
					leftWalk();
					Instantiate( Resources.Load( "Prefabs/Effects/Effect_DirectionChangeForMonster" ) , 
						new Vector3( transform.position.x , transform.position.y-5f , -8) , Quaternion.Euler( 0 , 0 , 0 ) );
				}
			}
		}
	}
	
	
	public void leftWalk()
	{
		direction = Monster.DirectionOfMonster.Left;
		// A negative x scale mirrors the sprite to face left, and rightWalk restores it.
		OWN_transform.localScale = new Vector3( -1 , 1 , 1 );
	}
	
	
	public void rightWalk()
	{
		direction = Monster.DirectionOfMonster.Right;
		OWN_transform.localScale = new Vector3( 1 , 1 , 1 );
	}
	
	
	
	
	
	
	
	public void ChangeState( Monster.StateOfMonster _stateMonster )
	{
		stateOfMonster = _stateMonster;
		
		// Any state change clears the invulnerability flag.
		isMujuk = false;
		
		if( stateOfMonster == Monster.StateOfMonster.Falling )
		{
			// 낙하
			Holoville.HOTween.Sequence sequence = new Holoville.HOTween.Sequence();
			// Drops to y 270, the ground line, over 1 second with a bouncing ease, after a
			// 0.5-second pause.
			Holoville.HOTween.Tweener tween = Holoville.HOTween.HOTween.To( transform , 1.0f , "position" , new Vector3( OWN_transform.position.x , 270 , OWN_transform.position.z ) );
			tween.easeType = Holoville.HOTween.EaseType.EaseOutBounce;
			
			sequence.AppendInterval( 0.5f );
			
			sequence.Append( tween );
			sequence.AppendCallback( this.callback_AfterFinishFall );
			sequence.Play ();
			
		}else if( stateOfMonster == Monster.StateOfMonster.Walking )
		{
			// 워킹
			monster.Play("walk");
			
			if( direction == Monster.DirectionOfMonster.Left )
			{
				leftWalk();
			}else{
				rightWalk();
			}
		}
	}
	
	public void callback_AfterFinishFall()
	{
		if( this == null ) return;
		
		ChangeState( Monster.StateOfMonster.Walking );
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// 이동
		if( stateOfMonster == Monster.StateOfMonster.Walking )
		{
			// The step is scaled by frame time, so speed does not depend on frame rate; at 60
			// units per second and 0.02 seconds per frame, it moves 1.2 units.
			float runSpeed = walkSpeed * Time.deltaTime;
			if( direction == Monster.DirectionOfMonster.Right )
			{
				OWN_transform.Translate( new Vector3( runSpeed , 0 , 0 ) );
			}else if( direction == Monster.DirectionOfMonster.Left )
			{
				OWN_transform.Translate( new Vector3( -1 * runSpeed , 0 , 0 ) );
			}
			
			// Bounds at 35 and 925 keep the walker on screen by turning it around rather than
			// clamping its position.
			if( OWN_transform.position.x < 35 )
			{
				rightWalk ();
			}
			
			if( OWN_transform.position.x > 925 )
			{
				leftWalk ();
			}
		}
	}
}
