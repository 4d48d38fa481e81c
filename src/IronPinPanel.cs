/*
 * Moves a pin panel obstacle across the screen in steps, starting off the left edge. Each step
 * plays a movement sound, slides 250 units right in half a second, then pauses 2 seconds. The
 * step's completion callback starts the next step, and it destroys the panel once it is past x
 * 1100.
 */
using UnityEngine;
using Holoville.HOTween;

public class IronPinPanel : Obstacles 
{
	
	Transform OWN_transform;
	
	GameManager cp_gameManager;
	void Awake()
	{
		OWN_transform = transform;
		cp_gameManager = GameManager.GetGameManager_cp ();
	}

	// Use this for initialization
	void Start ()
	{
		OWN_transform.position = new Vector3( -245 , 270 , -8 );
		
		Sequence sequence = new Sequence ();
		
		// The final true makes the 250 a relative offset on x, added to the current position
		// rather than used as a target.
		Tweener tweenerFindTarget = HOTween.To( OWN_transform , 0.5f , "position" , new Holoville.HOTween.Plugins.PlugVector3X( 250 , EaseType.Linear , true ) );
		
		sequence.AppendCallback( this.CallbackBeforStartMove );
		sequence.Append( tweenerFindTarget );
		sequence.AppendInterval( 2.0f );
		sequence.ApplyCallback( CallbackType.OnComplete , this.Callback_FinishOneStep );
		
		
		sequence.Play ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	void Callback_FinishOneStep()
	{
		if( this == null ) return;
		
		// From -245 the panel stops at 5, 255, 505, 755, 1005 and 1255, so it is destroyed after
		// the sixth move.
		if( OWN_transform.position.x > 1100 )
		{
			Destroy( this.gameObject );
		}else{
			// Builds the same step as Start, so a change to the timing or distance has to be made
			// in both places.
			Sequence sequence = new Sequence ();
			
			Tweener tweenerFindTarget = HOTween.To( OWN_transform , 0.5f , "position" , new Holoville.HOTween.Plugins.PlugVector3X( 250 , EaseType.Linear , true ) );
			
			sequence.AppendCallback( this.CallbackBeforStartMove );
			sequence.Append( tweenerFindTarget );
			sequence.AppendInterval( 2.0f );
			sequence.ApplyCallback( CallbackType.OnComplete , this.Callback_FinishOneStep );
			
			
			sequence.Play ();
		}
	}
	
	
	void CallbackBeforStartMove()
	{
		if( this == null ) return;
		
		cp_gameManager.cp_soundManagerEffect.IronPinPanelMove();
	}
	
	
}
