/*
 * Controls a monster that rises from below the screen, leaps into view, walks between the edges
 * and randomly turns around. Start caches the handles, places the monster at y -100, picks a
 * facing, sets Upping and starts a turn scheduler. Update lifts it to y 145, and
 * changeStateOfMonster then plays the appear sound, enables collision and tweens the leap. The
 * leap's callback sets Walking. After that, Update reverses the monster at the edges, and the
 * scheduler reverses it one time in three each second, spawning an effect.
 */
using UnityEngine;

public class FromDownWalkTwoSideChangeDirection : Monster
{
#region variable for script
	protected GameObject OWN_gameObject = null;
	protected Transform OWN_transform = null;
	protected tk2dAnimatedSprite OWN_animSP = null;
#endregion
	
#region variable for game
	public float upSpeed = 0f;
	public float walkSpeed = 0f;
#endregion
	
	
	void Awake(){
		
		// This variant leaves walkSpeed at its inspector value, with no jitter and no stage
		// scaling.
		isCollisionAvailable = false;
	}
	// Use this for initialization
	void Start () {
		
		// A rise speed jitter of -30 to 29, so monsters spawned together surface at different
		// times.
		this.upSpeed = upSpeed + UnityEngine.Random.Range(-30, 30);
		
		// init handle of component
		OWN_gameObject = this.gameObject;
		OWN_transform = this.transform;
		OWN_animSP = GetComponent<tk2dAnimatedSprite>();
		
		OWN_transform.position = new Vector3(UnityEngine.Random.Range(50, 910), -100, -8f);
		monsterActionType = MonsterActionType.FromDownWalkTwoSideChangeDirection;
		
		int randomValue = UnityEngine.Random.Range(0,2);
		if( randomValue == 0 ) {
			rightWalk();
		}
		else {
			leftWalk(); 
		}

		
		InfoTable.SettingMonsterProperties(this, kindOf);
		
		changeStateOfMonster(StateOfMonster.Upping);

	
		
		// This starts during the rise. Ticks do nothing until the state reaches Walking after the
		// leap.
		InvokeRepeating("SchedulerChangeDirection", 0.5f,1f);
	}
	
	void SchedulerChangeDirection() {
		// Unity's null check is true for a destroyed object, so a late tick returns without
		// touching it.
		if( this == null ) return;
		
		if( this.stateOfMonster == StateOfMonster.Walking ) {
			// Yields 0, 1 or 2, so a reversal happens on roughly one tick in three.
			int randomValue = UnityEngine.Random.Range(0,3);
			
			if( randomValue == 0 ) {
				if( direction == DirectionOfMonster.Left ) {						
					rightWalk();
					if( this.gameObject.activeSelf ){
						// The turn effect is spawned 5 units below the monster at z -8, and only
						// while its game object is active.
						Instantiate(Resources.Load ("Prefabs/Effects/Effect_DirectionChangeForMonster"), new Vector3(this.transform.position.x, this.transform.position.y-5f ,-8f ), Quaternion.Euler(0, 0, 0));
					}		
				}
				else if( direction == DirectionOfMonster.Right ) {
					leftWalk();
					if( this.gameObject.activeSelf ){
						Instantiate(Resources.Load ("Prefabs/Effects/Effect_DirectionChangeForMonster"), new Vector3(this.transform.position.x, this.transform.position.y-5f ,-8f ), Quaternion.Euler(0, 0, 0));
					}					
				}	
			}
			
		}
	}
	// Update is called once per frame
	void Update () {
		
		if( this.stateOfMonster == StateOfMonster.Upping ) {
			
			float moveValue = upSpeed*Time.deltaTime;
			OWN_transform.Translate( new Vector3(0f, moveValue, 0f) );
			
			// The first frame at or above 145 ends Upping. Update's Walking branch then does
			// nothing until the leap calls back.
			if( OWN_transform.position.y >= 145f ) {
				
				changeStateOfMonster(StateOfMonster.AppearJumpping);
			}
		}
		
		if( this.stateOfMonster == StateOfMonster.Walking ) {
			
			float moveValue = walkSpeed*Time.deltaTime;
			
			if( direction == DirectionOfMonster.Right ) {
				OWN_transform.Translate( new Vector3(moveValue, 0f, 0f) );
			}
			else if( direction == DirectionOfMonster.Left ) {
				OWN_transform.Translate( new Vector3(-moveValue, 0f, 0f) );
			}
			
			// No clamping is done. A monster past an edge is only turned, and it walks back inside
			// over the next frames.
			if( OWN_transform.position.x < 35f ) {
				rightWalk();
			}
			
			if( OWN_transform.position.x > 925f ) {
				leftWalk();
			}		
		}
	}
	
	public void changeStateOfMonster(StateOfMonster _state) {
		
		this.stateOfMonster = _state;
		
		if( this.stateOfMonster == StateOfMonster.AppearJumpping ) {
			
			GameManager OgameManager = GameManager.GetGameManager_cp();
			OgameManager.cp_soundManagerEffect.FromDownMonsterAppear();
			
			Holoville.HOTween.HOTween.Kill(OWN_gameObject);
			isCollisionAvailable = true;
			
			Holoville.HOTween.Sequence sequence = new Holoville.HOTween.Sequence();
			
			Holoville.HOTween.TweenParms parms_0 = new Holoville.HOTween.TweenParms();
			// Absolute y targets: 320 in 0.2 s, then 270 in 0.1 s. The callback fires about 0.3 s
			// after the leap starts.
			parms_0.Prop("position", new Holoville.HOTween.Plugins.PlugVector3Y(320f));
			Holoville.HOTween.Tweener t0 = Holoville.HOTween.HOTween.To(OWN_transform, 0.2f, parms_0);
			
			Holoville.HOTween.TweenParms parms_1 = new Holoville.HOTween.TweenParms();
			parms_1.Prop("position", new Holoville.HOTween.Plugins.PlugVector3Y(270f));
			Holoville.HOTween.Tweener t1 = Holoville.HOTween.HOTween.To(OWN_transform, 0.1f, parms_1);
			
			sequence.Append(t0);
			sequence.Append(t1);
			sequence.AppendCallback(callback_AfterAppearJump);
			sequence.Play();
		}
		
		if( this.stateOfMonster == StateOfMonster.Walking ) {
			
			if( this != null )
			{
				tk2dAnimatedSprite asp = OWN_gameObject.GetComponent<tk2dAnimatedSprite>();
				asp.Play("walk");
			}
		}	
	}
	
	public void leftWalk() {
		direction = DirectionOfMonster.Left;
		OWN_transform.localScale = new Vector3(-1f, 1, 1);
	}
	
	public void rightWalk() {
		direction = DirectionOfMonster.Right;
		OWN_transform.localScale = new Vector3(1, 1, 1);
	}
	
	void callback_AfterAppearJump() {
		if( this == null ) return;
		// Walking uses the direction from Start, or from any scheduler tick already applied.
		changeStateOfMonster(StateOfMonster.Walking);
	}
}
