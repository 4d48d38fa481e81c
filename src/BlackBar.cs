/*
 * Moves a bar obstacle from below the screen upward in a straight line, then destroys it when the
 * tween completes.
 */
using UnityEngine;

public class BlackBar : Obstacles 
{

	// Use this for initialization
	void Start ()
	{
		transform.position = new Vector3 ( Random.Range ( 150, 810) , -450 , -8 );
		
		// Moves 1250 units up over 15 seconds, about 83 units a second, so y goes from -450 to
		// 800.
		iTween.MoveBy( gameObject , iTween.Hash("y" , 1250 , "time" , 15 , "easetype" , iTween.EaseType.linear ,
					"oncomplete" , "CallbackFinishAction") );
	}
	
	void CallbackFinishAction()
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
