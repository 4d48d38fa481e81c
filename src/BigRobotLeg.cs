/*
 * Sets up a boss leg obstacle that drops at a random horizontal spot. Its animation plays faster
 * on later stage rotations. Sound callbacks mark the landing and the exit, and OnFinishAnimation
 * destroys the object.
 */
using UnityEngine;

public class BigRobotLeg : Obstacles 
{
	
	GameManager cp_gameManager;
	
	MyShared share;
	
	void Start ()
	{
		share = MyShared.shared ();
		
		// Stage rotation 1 to 4 maps to speeds 1.0, 1.4, 1.7 and 2.0; any other count, including 0
		// or anything above 4, falls through to 2.3.
		if( share.rotationStageCount == 1 )
		{
			gameObject.animation[ "anim_boss_robotbigleg" ].speed =  1.0f;	
		}else if( share.rotationStageCount == 2 )
		{
			gameObject.animation[ "anim_boss_robotbigleg" ].speed =  1.4f;	
		}else if( share.rotationStageCount == 3 )
		{
			gameObject.animation[ "anim_boss_robotbigleg" ].speed =  1.7f;	
		}else if( share.rotationStageCount == 4 )
		{
			gameObject.animation[ "anim_boss_robotbigleg" ].speed =  2.0f;	
		}else{
			gameObject.animation[ "anim_boss_robotbigleg" ].speed =  2.3f;	
		}
		
		cp_gameManager = GameManager.GetGameManager_cp();
		// Integer Random.Range excludes its upper bound, so x lands between 30 and 929.
		transform.position = new Vector3 ( Random.Range(30,930),270,-8 );
	}
	
	void Update ()
	{
	}
	
	
	
	void CallbackWhenOntheGround()
	{
		// Any exception from the sound call, such as a missing manager, is swallowed, so the
		// animation carries on.
		try
		{
			cp_gameManager.cp_soundManagerEffect.MachienBigLegOnGround();	
		}catch( System.Exception e )
		{			
			return;
		}
	}
	
	void CallbackWhenOut()
	{
		try
		{
			cp_gameManager.cp_soundManagerEffect.MachienBigLegWhenOut();	
		}catch( System.Exception e )
		{			
			return;
		}
	}
	
	public void OnFinishAnimation()
	{
		try
		{
			Destroy( this.gameObject );
		}catch( System.Exception e )
		{			
			return;
		}
	}
}
