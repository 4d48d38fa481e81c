/*
 * Turns arrow keys, space, left Alt and touches on the four button objects into OnLeft, OnRight,
 * OnJump and OnBomb messages sent to gameManager, and does so only while isAvailable is true.
 */
using UnityEngine;

public class TouchControl : MonoBehaviour
{
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject jumpButton;
	public GameObject bombButton;
	
	public bool isAvailable;
	
	public GameObject gameManager;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// isAvailable gates the keyboard and touch input alike.
		if( false == isAvailable )
		{
			return;
		}
		
		if( Input.GetKeyDown( KeyCode.LeftArrow ) ) {
			gameManager.SendMessage( "OnLeft" );
		}
		if( Input.GetKeyDown( KeyCode.RightArrow ) ) {
			gameManager.SendMessage( "OnRight" );
		}
		if( Input.GetKeyDown( KeyCode.Space ) ) {
			gameManager.SendMessage( "OnJump" );
		}
		if( Input.GetKeyDown( KeyCode.LeftAlt ) ) {
			gameManager.SendMessage( "OnBomb" );
		}
		
		if(Input.touchCount > 0)
		{
			foreach(Touch _touch in Input.touches)
			{
				RaycastHit hit;
				// Each touch is raycast from Camera.main, so the buttons need colliders to be hit;
				// several touches are handled in one frame, such as moving and jumping at once.
				Ray ray = Camera.main.ScreenPointToRay(_touch.position);
				if( Physics.Raycast(ray, out hit, Mathf.Infinity))
				{
					GameObject _obj = hit.transform.gameObject;
					
					// Left and right fire on Began and on every Moved frame, so dragging over a
					// button keeps sending moves while a finger held still sends only the first;
					// bomb and jump fire once per touch, on Began.
					if(_touch.phase == TouchPhase.Began || _touch.phase == TouchPhase.Moved )
					{
						if(_obj == leftButton)
						{
							gameManager.SendMessage( "OnLeft" );
						}
						if(_obj == rightButton)
						{
							gameManager.SendMessage( "OnRight" );
						}
						if(_obj == bombButton && _touch.phase == TouchPhase.Began)
						{
							gameManager.SendMessage( "OnBomb" );
						}
						if(_obj == jumpButton && _touch.phase == TouchPhase.Began)
						{
							gameManager.SendMessage( "OnJump" );
						}
					}
				}
			}
		}
	}	
}
