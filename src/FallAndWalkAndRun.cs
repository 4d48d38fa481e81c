/*
 * Controls a monster that drops in, walks between two clamped edges and now and then hops in place
 * before dashing to one side of the screen. Start places it and enters Falling. When the landing
 * callback switches it to Walking, a repeating scheduler begins that may start ReadyRun. ReadyRun
 * plays eight quick hops and then calls callback_AfterFinishReadyRun, which tweens the monster to
 * x 20 or 940 and sets Run. The end of the dash returns it to Walking. stateOfMonster is the
 * shared switch: Update moves the monster only in Walking, and the scheduler skips ticks during
 * ReadyRun and Run, so a dash can't overlap another.
 */
using UnityEngine;


public class FallAndWalkAndRun : Monster 
{
    public tk2dAnimatedSprite monster;
    Transform OWN_transform = null;

    public tk2dSprite targetEffect = null;

    public float walkingSpeed = 50f;
    /// <summary>
    /// Units per second used to turn the dash distance into a tween duration in
    /// callback_AfterFinishReadyRun.
    /// </summary>
    public float runSpeed = 750f;




    void Awake() {
        monsterActionType = MonsterActionType.FallAndWalkAndRun;
        OWN_transform = this.transform;
    }

	// Use this for initialization
	void Start () {
	
		int randomValue_0 = UnityEngine.Random.Range(0,2);
		if( randomValue_0 == 0 ) 
		{
			direction = DirectionOfMonster.Left;
		}
		else  {
			direction = DirectionOfMonster.Right;
		}

		// Integer range 50 to 909, which lies inside the 30 to 930 clamp used while walking.
		int randomValue_1 = UnityEngine.Random.Range(50,910);
		OWN_transform.position = new Vector3(randomValue_1, 270f,-8f);
		// Removed after 2 s, the moment the fall ends: a 1 s delay plus the 1 s bounce.
		Destroy(targetEffect, 2f);

		ChangeState(StateOfMonster.Falling);
		


		InfoTable.SettingMonsterProperties(this, kindOf);
		
	}
	
	

	public void ChangeState(StateOfMonster _stateMonster) {
        this.stateOfMonster = _stateMonster;
        // Each change resets isMujuk and the colour. This ends the red tint and isMujuk of Run as
        // soon as the monster returns to Walking.
        isMujuk = false;
        monster.color = new Color(1f,1f,1f,1f);

        if( this.stateOfMonster == StateOfMonster.Falling ) {
            Holoville.HOTween.Sequence sequence = new Holoville.HOTween.Sequence();
            // Tweens the sprite's local y to 0 over 1 s with a bounce, after the 1 s interval
            // appended below.
            Holoville.HOTween.Tweener t = Holoville.HOTween.HOTween.To(monster.transform, 1f, "localPosition", new Holoville.HOTween.Plugins.PlugVector3Y(0f));
            t.easeType = Holoville.HOTween.EaseType.EaseOutBounce;
            sequence.AppendInterval(1.00f);
            sequence.Append(t);
            sequence.AppendCallback(callback_AfterFinishFall);
            sequence.Play();
        }
        else if( this.stateOfMonster == StateOfMonster.Walking ) {
            // Only the animation changes here. Update sets the facing scale from direction on
            // every Walking frame.
            monster.Play("walk");
        }
        else if( this.stateOfMonster == StateOfMonster.ReadyRun ) {
            monster.Play("run");

            Holoville.HOTween.Sequence sequence = new Holoville.HOTween.Sequence();
            // The third argument makes each y tween relative. Eight alternating +50 and -50 steps
            // of 0.1 s give a 0.8 s hop that ends at the starting height.
            Holoville.HOTween.Tweener t_0 = Holoville.HOTween.HOTween.To( OWN_transform,0.1f,
                                                                          "position",
                                                                          new Holoville.HOTween.Plugins.PlugVector3Y(50f, Holoville.HOTween.EaseType.Linear, true) );

            Holoville.HOTween.Tweener t_1 = Holoville.HOTween.HOTween.To(OWN_transform,0.1f,
                                                                         "position",
                                                                         new Holoville.HOTween.Plugins.PlugVector3Y(-50f, Holoville.HOTween.EaseType.Linear, true) );

            Holoville.HOTween.Tweener t_2 = Holoville.HOTween.HOTween.To(OWN_transform,0.1f,
                                                                         "position",
                                                                         new Holoville.HOTween.Plugins.PlugVector3Y(50, Holoville.HOTween.EaseType.Linear, true) );

            Holoville.HOTween.Tweener t_3 = Holoville.HOTween.HOTween.To(OWN_transform,0.1f,
                                                                         "position",
                                                                         new Holoville.HOTween.Plugins.PlugVector3Y(-50f, Holoville.HOTween.EaseType.Linear, true) );

            Holoville.HOTween.Tweener t_4 = Holoville.HOTween.HOTween.To(OWN_transform,0.1f,
                                                                   "position",
                                                                   new Holoville.HOTween.Plugins.PlugVector3Y(50, Holoville.HOTween.EaseType.Linear, true) );

            Holoville.HOTween.Tweener t_5 = Holoville.HOTween.HOTween.To(OWN_transform,0.1f,
                                                                   "position",
                                                                   new Holoville.HOTween.Plugins.PlugVector3Y(-50f, Holoville.HOTween.EaseType.Linear, true) );

            Holoville.HOTween.Tweener t_6 = Holoville.HOTween.HOTween.To(OWN_transform,0.1f,
                                                                   "position",
                                                                   new Holoville.HOTween.Plugins.PlugVector3Y(50, Holoville.HOTween.EaseType.Linear, true) );

            Holoville.HOTween.Tweener t_7 = Holoville.HOTween.HOTween.To(OWN_transform,0.1f,
                                                                   "position",
                                                                   new Holoville.HOTween.Plugins.PlugVector3Y(-50f, Holoville.HOTween.EaseType.Linear, true) );
            

            sequence.Append(t_0);
            sequence.Append(t_1);
            sequence.Append(t_2);
            sequence.Append(t_3);
            sequence.Append(t_4);
            sequence.Append(t_5);
            sequence.Append(t_6);
            sequence.Append(t_7);

            // Called once the hops finish, which starts the dash.
            sequence.AppendCallback(callback_AfterFinishReadyRun);
            sequence.Play();
        }
        else if( this.stateOfMonster == StateOfMonster.Run ) {
            // Stays true for the whole dash, until callback_AfterFinshRun calls ChangeState again.
            isMujuk = true;
            // A red tint, with green and blue cut to 0.3, marks the dashing monster.
            monster.color = new Color(1f,0.3f,0.3f,1f);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
		if( this.stateOfMonster == StateOfMonster.Walking ) {
			// Walking is the only state Update handles. During the fall, the hops and the dash,
			// the tweens alone move the transform.
			float moveValue = Time.deltaTime*walkingSpeed;
			
			if( direction == DirectionOfMonster.Left ) {
				OWN_transform.localScale = new Vector3(-1, 1f, 1f);
				OWN_transform.Translate(-moveValue, 0f, 0f);
			}
			else {
				OWN_transform.localScale = new Vector3(1f, 1f, 1f);
				OWN_transform.Translate(moveValue, 0f, 0f);
			}
			
			// Unlike the other walkers, this one clamps back to the edge as well as reversing.
			// That keeps x within 30 to 930 and also pulls the monster back after a dash that
			// overshoots to 20 or 940.
			if( OWN_transform.position.x < 30f ) {
				direction = DirectionOfMonster.Right;
				OWN_transform.position = new Vector3(30f, OWN_transform.position.y, OWN_transform.position.z);
			}
			
			if( OWN_transform.position.x > 930f ) {
				direction = DirectionOfMonster.Left;
				OWN_transform.position = new Vector3(930f, OWN_transform.position.y, OWN_transform.position.z);
			}
		}
	}
	
	public void callback_AfterFinishFall() {
		if( this == null ) return;
		ChangeState(StateOfMonster.Walking);
		// Started only after landing, so no run can begin mid-fall. The first tick comes after 1
		// to 2 s (the float Range includes both ends), then one tick every 1.5 s.
		InvokeRepeating("SchedulerStateChange", 1f + UnityEngine.Random.Range(0f,1f),1.5f);
	}
	
	public void callback_AfterFinishReadyRun() {
		if( this == null ) return;
		float distanceX, time;
        float speed = runSpeed;
		
		if( direction == DirectionOfMonster.Left ) {
			// If the transform is gone, the method returns before any tween is made or Run is set.
			if(!OWN_transform) return;

			// Distance to x 20, with the duration chosen to keep runSpeed. For example, x 400
			// gives 380 units and 380 / 750 ≈ 0.51 s. Landing at 20 is under the walking clamp, so
			// the next Walking frame snaps the monster to 30 and turns it right.
			distanceX = OWN_transform.position.x-20f;
			time = distanceX/speed;
			Holoville.HOTween.Sequence sequence0 = new Holoville.HOTween.Sequence();
			Holoville.HOTween.Tweener t_ = Holoville.HOTween.HOTween.To(OWN_transform, time, "position", 
			                                                            new Holoville.HOTween.Plugins.PlugVector3X(-distanceX, Holoville.HOTween.EaseType.Linear, true) );
			
			sequence0.Append(t_);
			sequence0.AppendCallback(callback_AfterFinshRun);
			sequence0.Play();
		}
		else {
			if(!OWN_transform) return;

			// For example, x 400 gives 540 units and 0.72 s at 750. The dash ends at 940, so the
			// next Walking frame clamps it to 930 and turns it left.
			distanceX = 940f-OWN_transform.position.x;
			time = distanceX/speed;
			Holoville.HOTween.Sequence sequence1 = new Holoville.HOTween.Sequence();
			Holoville.HOTween.Tweener t_ = Holoville.HOTween.HOTween.To(OWN_transform, time, "position", 
			                                                            new Holoville.HOTween.Plugins.PlugVector3X(distanceX, Holoville.HOTween.EaseType.Linear, true) );
			
			sequence1.Append(t_);
			sequence1.AppendCallback(callback_AfterFinshRun);
			sequence1.Play();
		}

        // Run is set after the dash tween has started. The tween runs on its own, and its callback
        // later returns the monster to Walking.
        ChangeState(StateOfMonster.Run);
	}
	
	public void callback_AfterFinshRun() {
		if( this == null ) return;
		ChangeState(StateOfMonster.Walking);
	}
	
	public void SchedulerStateChange() {

		// This check stops a new ReadyRun from starting while hops or a dash are still in
		// progress.
		if( this.stateOfMonster == StateOfMonster.ReadyRun || this.stateOfMonster == StateOfMonster.Run ) return;

		// Yields 0 or 1, so each tick outside a run starts one with a one-in-two chance.
		int randomValue = UnityEngine.Random.Range(0,2);
		if( randomValue == 0 ) {
			ChangeState(StateOfMonster.ReadyRun);
		}
	}
}
