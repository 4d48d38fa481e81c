/*
 * Controls a monster that drops in at a random x and then walks back and forth, sometimes turning
 * around on its own. Start picks a random direction and x, then enters Falling. Falling waits,
 * bounces the sprite down and calls back into Walking. From then on Update moves it each frame and
 * turns it at the two screen edges. A repeating scheduler, started in Start, acts only while the
 * state is Walking and reverses direction one time in three, spawning a turn effect each time.
 */
using UnityEngine;


public class FallAndWalkAndChangeDirection : Monster 
{
	public tk2dAnimatedSprite monster;
	/// <summary>
	/// Cached in Awake, so Start and the later callbacks never look up the transform again.
	/// </summary>
	Transform OWN_transform =null;
	public tk2dSprite targetEffect = null;
	public float walkSpeed = 50f;
   
	void Awake(){
		
		monsterActionType = MonsterActionType.FallAndWalkAndChangeDirection;
		OWN_transform = this.transform;
		
	}

	// Use this for initialization
	void Start () {

		// Integer Random.Range excludes its upper bound, so this yields 0 or 1, an even chance for
		// each direction.
		int randomValue_0 = UnityEngine.Random.Range(0,2);
		if( randomValue_0 == 0 ) 
		{
			direction = DirectionOfMonster.Left;
		}
		else  {
			direction = DirectionOfMonster.Right;
		}

		// x is drawn from 50 to 909, inside the 35 to 925 band that Update treats as the walking
		// edges.
		int randomValue_1 = UnityEngine.Random.Range(50,910);
		OWN_transform.position = new Vector3(randomValue_1, 270f,-8f);
		// Removes the targetEffect component after 1.5 s, which matches the 1.5 s wait at the
		// start of the fall sequence.
		Destroy(targetEffect, 1.5f);

		ChangeState(StateOfMonster.Falling);

		InfoTable.SettingMonsterProperties(this, kindOf);

		
		// The first tick comes after 0.5 s, while the monster is still falling, and is ignored
		// because the scheduler acts only in the Walking state.
		InvokeRepeating("SchedulerChangeDirection", 0.5f,1f);
	}

	void SchedulerChangeDirection() {
		// Unity's overloaded equality makes a destroyed component compare equal to null, so a tick
		// that arrives after destruction does nothing.
		if( this == null ) return;

		if( this.stateOfMonster == StateOfMonster.Walking ) {
			// Yields 0, 1 or 2, so each one-second tick reverses direction with a one-in-three
			// chance.
			int randomValue = UnityEngine.Random.Range(0,3);

			if( randomValue == 0 ) {
				if( direction == DirectionOfMonster.Left ) {						
					rightWalk();
					if( this.gameObject.activeSelf ){
						// The effect is placed 5 units below the monster at the same z of -8 used
						// for its own position.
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

	
	public void leftWalk() {
		direction = DirectionOfMonster.Left;
		// A negative x scale mirrors the sprite so it faces left. Update applies the movement sign
		// separately.
		OWN_transform.localScale = new Vector3(-1f, 1, 1);

	}
	
	public void rightWalk() {
		direction = DirectionOfMonster.Right;
		OWN_transform.localScale = new Vector3(1, 1, 1);

	}
	
	
	public void ChangeState(StateOfMonster _stateMonster) {
		this.stateOfMonster = _stateMonster;
		// Every state change clears isMujuk and restores the untinted white colour before the new
		// state applies.
		isMujuk = false;
		monster.color = new Color(1f,1f,1f,1f);
		
		if( this.stateOfMonster == StateOfMonster.Falling ) {
			Holoville.HOTween.Sequence sequence = new Holoville.HOTween.Sequence();
			// Tweens the sprite's local y to 0 over 1 s with a bouncing ease. Landing takes 1.5 s
			// of delay plus this 1 s, so Walking starts 2.5 s after Start.
			Holoville.HOTween.Tweener t = Holoville.HOTween.HOTween.To(monster.transform, 1f, "localPosition", new Holoville.HOTween.Plugins.PlugVector3Y(0f));
			t.easeType = Holoville.HOTween.EaseType.EaseOutBounce;
			sequence.AppendInterval(1.5f);
			sequence.Append(t);
			sequence.AppendCallback(callback_AfterFinishFall);
			sequence.Play();
		}
		else if( this.stateOfMonster == StateOfMonster.Walking ) {
			monster.Play("walk");
			if( direction == DirectionOfMonster.Left ) {
				// Re-applies the facing chosen in Start, because Falling never touches the scale.
				leftWalk();
			}
			else {
				rightWalk();
			}
		}
	}
	
	public void callback_AfterFinishFall() {
		if( this == null ) return;
		ChangeState(StateOfMonster.Walking);
	}




	// Update is called once per frame
	void Update () {
	
		if( this.stateOfMonster == StateOfMonster.Walking ) {
			// Speed is in units per second. For example, walkSpeed 50 at a 0.02 s frame moves the
			// monster 1 unit.
			float moveValue = walkSpeed*Time.deltaTime;
			
			if( direction == DirectionOfMonster.Right ) {
				OWN_transform.Translate( new Vector3(moveValue, 0f, 0f) );
			}
			else if( direction == DirectionOfMonster.Left ) {
				OWN_transform.Translate( new Vector3(-moveValue, 0f, 0f) );
			}
			
			// The edge checks run after the move and do not clamp the position. A monster slightly
			// past 35 keeps its right direction and walks back inside on the following frames.
			if( OWN_transform.position.x < 35f ) {
				rightWalk();
			}
			
			if( OWN_transform.position.x > 925f ) {
				leftWalk();
			}		
		}
		
	}
}
