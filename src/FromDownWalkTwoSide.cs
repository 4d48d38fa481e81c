/*
 * Controls a monster that rises from below the screen, leaps into view and then walks from edge to
 * edge without stopping. Awake jitters walkSpeed and scales it by the shared stage count. Start
 * places the monster at y -100, picks its facing, sets Upping and caches the component handles.
 * Update lifts it to y 145, where changeStateOfMonster plays the appear sound, enables collision
 * and tweens the leap. The leap's callback switches to Walking, and from then on only the edge
 * checks in Update change direction.
 */
using UnityEngine;

public class FromDownWalkTwoSide :  Monster 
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

        // Collision stays disabled until the appear leap switches it on.
        isCollisionAvailable = false;

        // The integer Range gives -10 to 9 units per second of jitter.
        this.walkSpeed = walkSpeed + UnityEngine.Random.Range(-10,10);

        MyShared Oshared = MyShared.shared();

        // Raises speed by 10% for each count from 1 to 4. Any other value, including 0, gets +40%.
        // For example, 60 at count 2 becomes 66.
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
		
		this.upSpeed = upSpeed + UnityEngine.Random.Range(-30, 30);
		
		// init handle of component
		OWN_gameObject = this.gameObject;
		OWN_transform = this.transform;
		OWN_animSP = GetComponent<tk2dAnimatedSprite>();
		
        OWN_transform.position = new Vector3(UnityEngine.Random.Range(50, 910), -100, -8f);
		monsterActionType = MonsterActionType.FromDownWalkTwoSide;

		// Direction and facing are chosen before the rise. Update ignores them until the state
		// becomes Walking.
		int randomValue = UnityEngine.Random.Range(0,2);
		if( randomValue == 0 ) {
			rightWalk();
		}
		else {
			leftWalk(); 
		}

		InfoTable.SettingMonsterProperties(this, kindOf);
		
		// Called last, after the position and properties are set, so the rise begins from y -100.
		changeStateOfMonster(StateOfMonster.Upping);
	}
	
	// Update is called once per frame
	void Update () {
	
		if( this.stateOfMonster == StateOfMonster.Upping ) {
			
			float moveValue = upSpeed*Time.deltaTime;
			OWN_transform.Translate( new Vector3(0f, moveValue, 0f) );
			
			// Checked each frame. Once the state leaves Upping, the rise translation stops.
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

			Holoville.HOTween.HOTween.Kill(OWN_gameObject);
			isCollisionAvailable = true;

			Holoville.HOTween.Sequence sequence = new Holoville.HOTween.Sequence();
			
			Holoville.HOTween.TweenParms parms_0 = new Holoville.HOTween.TweenParms();
			// The y targets are absolute: 320 over 0.2 s, then 270 over 0.1 s. The walking height
			// is 270 no matter how fast the monster rose.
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
				// The walk animation starts only here, so the sprite's default animation shows
				// during the rise.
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

		// Walking keeps the direction picked in Start.
		changeStateOfMonster(StateOfMonster.Walking);
	}
}
