/*
 * Controls a monster that rises from below the screen, leaps into view and then mixes walking with
 * random stops. Start places it at y -100 and sets Upping. Update lifts it until y reaches 145,
 * then changeStateOfMonster plays the appear sound, enables collision and tweens a leap. The
 * leap's callback starts walking in a random direction and begins a scheduler that every second
 * chooses left, right or stop. leftWalk and rightWalk both set Walking again, which is how the
 * monster resumes after a stop.
 */
using UnityEngine;

public class FromDownWalkAndStopAndChangeDirection : Monster 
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

#region variable for game.tweaking
    /// <summary>
    /// Delay in seconds before the first left, right or stop decision after landing.
    /// </summary>
    public float inervalTimeChangeState = 1f;
#endregion


    void Awake() {

		// init handle of component
		OWN_gameObject = this.gameObject;
		OWN_transform = this.transform;
		OWN_animSP = GetComponent<tk2dAnimatedSprite>();

        // Collision stays off until the appear leap, so the monster can't be hit while it is still
        // rising below view.
        isCollisionAvailable = false;

        // Integer jitter of -10 to 9 on the inspector value, applied before the stage scaling
        // below.
        this.walkSpeed = walkSpeed + UnityEngine.Random.Range(-10,10);

        MyShared Oshared = MyShared.shared();

        // Speed grows 10% for each stage count above 1. For example, 50 with jitter +5 at count 3
        // gives 55 + 11 = 66. Any count other than 1 to 4, including 0, gets the 40% case.
        if( Oshared.rotationStageCount == 1 ) {
            this.walkSpeed = walkSpeed;
        }
        else if( Oshared.rotationStageCount == 2 ) {
            this.walkSpeed = walkSpeed + (walkSpeed*0.1f);
        }
        else if( Oshared.rotationStageCount == 3 ) {
            this.walkSpeed = walkSpeed + (walkSpeed*0.2f);
        }
        else if( Oshared.rotationStageCount == 4 ) {
            this.walkSpeed = walkSpeed + (walkSpeed*0.3f);
        }
        else  {
            this.walkSpeed = walkSpeed + (walkSpeed*0.4f);
        }




    }
	// Use this for initialization
	void Start () {
		
		// Adds a jitter of -30 to 29 to the inspector rise speed.
		this.upSpeed = upSpeed + UnityEngine.Random.Range(-30, 30);

        OWN_transform.position = new Vector3(UnityEngine.Random.Range(50, 910), -100, -8f);
		monsterActionType = MonsterActionType.FromDownWalkAndStopAndChangeDirection;


		InfoTable.SettingMonsterProperties(this, kindOf);

		changeStateOfMonster(StateOfMonster.Upping);
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if( this.stateOfMonster == StateOfMonster.Upping ) {
			
			float moveValue = upSpeed*Time.deltaTime;
			OWN_transform.Translate( new Vector3(0f, moveValue, 0f) );
			
			// The rise ends on the first frame at or past y 145. Moving out of Upping stops the
			// rise movement in the following frames.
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
			
			isCollisionAvailable = true;
			Holoville.HOTween.HOTween.Kill(OWN_gameObject);
			
			Holoville.HOTween.Sequence sequence = new Holoville.HOTween.Sequence();
			
			Holoville.HOTween.TweenParms parms_0 = new Holoville.HOTween.TweenParms();
			// Absolute target y values: up to 320 in 0.2 s, then down to 270 in 0.1 s, so the
			// monster walks at y 270.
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
		// Setting Walking here restarts the walk animation, which lets a left or right choice end
		// a stop.
		changeStateOfMonster(StateOfMonster.Walking);
	}
	
	public void rightWalk() {
		direction = DirectionOfMonster.Right;
		OWN_transform.localScale = new Vector3(1, 1, 1);
		changeStateOfMonster(StateOfMonster.Walking);
	}
	
	public void stop() {
		// The state stays Walking, but Update moves the monster only for Left or Right. The
		// monster therefore stands still at its current x until the scheduler picks a direction
		// again.
		direction = DirectionOfMonster.Stop;
		
		tk2dAnimatedSprite asp = OWN_gameObject.GetComponent<tk2dAnimatedSprite>();
		asp.Play("rest");
	}
	
	void callback_AfterAppearJump() {

		if( this == null ) return;

		changeStateOfMonster(StateOfMonster.Walking);

		int randomValue = UnityEngine.Random.Range(0,2);
		if( randomValue == 0 ) {
			rightWalk();
		}
		else {
			leftWalk();
		}

		// The scheduler is started only after landing, so no stops or turns happen during the rise
		// or the leap.
		InvokeRepeating("SchedulerChangeState", inervalTimeChangeState,1f);
	}
	
	public void SchedulerChangeState() {

		if( this == null ) return;

		// Yields 0 to 3: left for 0, right for 1, and stop for 2 or 3. A stop is therefore chosen
		// half the time.
		int randomValue = UnityEngine.Random.Range(0,4);
		
		if( randomValue == 0 ) {
			leftWalk();
		}
		else if( randomValue == 1 ) {
			rightWalk();
		}
		else {
			stop();
		}
	}
}
