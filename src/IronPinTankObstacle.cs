/*
 * Runs a tank obstacle across the screen from a randomly chosen side. Both run clips get a speed
 * that rises with the stage rotation, and the tank is destroyed when OnFinishAnimation is called.
 */
using UnityEngine;

public class IronPinTankObstacle : Obstacles 
{
	
	void Start ()
	{
		// 수치 조절 
		MyShared share = MyShared.shared ();
		// Both clips get the same speed, 1.0 to 1.75 in steps of 0.25 for counts 1 to 4, and 2.0
		// otherwise, so whichever side is picked runs at that rate.
		if( share.rotationStageCount == 1 )
		{
			gameObject.animation[ "anim_ironpintank_run_from_left" ].speed =  1.0f;
			gameObject.animation[ "anim_ironpintank_run_from_right" ].speed =  1.0f;
		}else if( share.rotationStageCount == 2 )
		{
			gameObject.animation[ "anim_ironpintank_run_from_left" ].speed =  1.25f;
			gameObject.animation[ "anim_ironpintank_run_from_right" ].speed =  1.25f;
		}else if( share.rotationStageCount == 3 )
		{
			gameObject.animation[ "anim_ironpintank_run_from_left" ].speed =  1.5f;
			gameObject.animation[ "anim_ironpintank_run_from_right" ].speed =  1.5f;
		}else if( share.rotationStageCount == 4 )
		{
			gameObject.animation[ "anim_ironpintank_run_from_left" ].speed =  1.75f;
			gameObject.animation[ "anim_ironpintank_run_from_right" ].speed =  1.75f;
		}else{
			gameObject.animation[ "anim_ironpintank_run_from_left" ].speed =  2.0f;
			gameObject.animation[ "anim_ironpintank_run_from_right" ].speed =  2.0f;
		}
		
		// Picks 0 or 1, so each side is equally likely.
		int a = Random.Range( 0,2 );
		if( a == 0 )
		{
			animation.Play( "anim_ironpintank_run_from_left" );
		}else{
			animation.Play( "anim_ironpintank_run_from_right" );
		}
	}
	
	void Update () 
	{
	
	}
	
	
	/// <summary>
	/// Nothing in this class calls it, so whatever plays the run must call it once the run ends for
	/// the tank to be removed.
	/// </summary>
	public void OnFinishAnimation()
	{
		Destroy( this.gameObject );
	}
}
