/*
 * Runs the desert boss fight as a state machine. Awake loads stats from InfoTable and picks
 * timings by rotation stage. Start enters Appear, and its tween callback leads to HandAttack. A
 * hit goes through receiveAttack to Cry, Cry leads to RockAttack after 3 s, and RockAttack returns
 * to HandAttack when its duration ends. Timers use Invoke/InvokeRepeating with method-name
 * strings, so a renamed callback silently stops firing.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class BossDesert : Boss {
	
	public enum StateOfDesertBoss
	{
		Appear,		
		HandAttack,
		RockAttack,
		Cry
	};
	public GameObject handObj;
	public GameObject shadowObj;
	public tk2dSprite cp_head_normal;
	public tk2dSprite cp_head_cry;
	
	public StateOfDesertBoss stateOfBoss = StateOfDesertBoss.Appear;
	
	/// <summary>
	/// These fields are overwritten in Awake, so any inspector values are discarded.
	/// </summary>
	public float intervalOfSpawnRockThrowerMonster;
	public float intervalOfHandAttack;
	public float timeDuratioOfRockAttack;
	public float intervalOfRockFalling;
	public float speedOfHandFollowing;
	public float timeDurationOfHandGroundTouch;
	
	private Transform OWN_transform;
	
	private bool isFollowingHand;
	
 	private GameObject character;	
	private GameObject gameManagerObj;
	
	private GameManager cp_gameManager; 
	
	private GameObject mainCamera;
	
	private string ID_HOTWEEN_HANDATTACK = "HAND_ATTACK";
	private int remainCountOfHandAttack = COUNT_OF_HANDATTACK;
	private const int COUNT_OF_HANDATTACK = 3;
	
	void Awake()
	{
		// Set AttackPower		
		attackPower = InfoTable.GetBossAttackPower(kindOf);
		
		// Set Exp
		exp = InfoTable.GetBossExp(kindOf);
		
		// Set CountOfRemainDefence
		countOfRemainDefence = InfoTable.GetBossDefenceMaxCount(kindOf);
		
		MyShared myShared = MyShared.shared();
		
		// Stages 1–3 are explicit, and any other value (0 or 4+) gets the hardest set. Stage 1
		// keeps the InfoTable defence count, while the later stages replace it with 10, 13 or 16.
		if( myShared.rotationStageCount == 1 )
		{
			intervalOfHandAttack = 7f;
			intervalOfSpawnRockThrowerMonster = 10f;
			timeDuratioOfRockAttack = 6f;
			intervalOfRockFalling = 0.5f;
			timeDurationOfHandGroundTouch = 1f;
			speedOfHandFollowing = 30f;
			
		}
		else if( myShared.rotationStageCount == 2 )
		{
			intervalOfHandAttack = 5f;
			intervalOfSpawnRockThrowerMonster = 8f;
			timeDuratioOfRockAttack = 7f;
			intervalOfRockFalling = 0.4f;
			timeDurationOfHandGroundTouch = 0.7f;
			speedOfHandFollowing = 45f;
			
			countOfRemainDefence = 10;
			
		}
		else if( myShared.rotationStageCount == 3 )
		{
			intervalOfHandAttack = 5f;
			intervalOfSpawnRockThrowerMonster = 6f;
			timeDuratioOfRockAttack = 7f;
			intervalOfRockFalling = 0.3f; 
			timeDurationOfHandGroundTouch = 0.6f;
			speedOfHandFollowing = 55f;
			
			countOfRemainDefence = 13;
		}
		else
		{
			intervalOfHandAttack = 4f;
			intervalOfSpawnRockThrowerMonster = 4f;
			timeDuratioOfRockAttack = 10f;
			intervalOfRockFalling = 0.2f;
			timeDurationOfHandGroundTouch = 0.3f;
			speedOfHandFollowing = 80f;
			
			countOfRemainDefence = 16;
		}
		
		
		character = GameObject.FindWithTag("CHARACTER");
		gameManagerObj = GameObject.FindWithTag("GAMEMANAGER");
		
		mainCamera = GameObject.FindWithTag("MainCamera");
		
		
		// This requires an object tagged GAMEMANAGER with a GameManager component when Awake runs;
		// otherwise this line throws.
		cp_gameManager = gameManagerObj.GetComponent<GameManager>();
		
		OWN_transform = transform;
		
		isFollowingHand = true;
		
		
		// Hand and shadow stay hidden until ChangeState(HandAttack) enables them.
		handObj.SetActive(false);
		shadowObj.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
		ChangeState(StateOfDesertBoss.Appear);
	}
	
	// Update is called once per frame
	void Update () {
		if(isFollowingHand)
		{
			if(stateOfBoss == StateOfDesertBoss.HandAttack)
			{
				// Re-fetches the character if it was destroyed, since Unity's null check reports
				// destroyed objects as null.
				if(character == null)
				{
					character = GameObject.FindWithTag("CHARACTER");
				}
				
				float followingSpeedValue;
				// The hand chases the character horizontally at a fixed speed. For example, at
				// stage 1 (speed 30) and deltaTime 0.02 it moves 0.6 units per frame. The shadow
				// gets the same offset, so the two stay aligned.
				if(handObj.transform.position.x > character.transform.position.x)
				{
					followingSpeedValue = -Time.deltaTime*speedOfHandFollowing;
				}
				else
				{
					followingSpeedValue = Time.deltaTime*speedOfHandFollowing;
				}
				
				handObj.transform.Translate(followingSpeedValue, 0 , 0);
				shadowObj.transform.Translate(followingSpeedValue, 0 , 0);
			}
		}
		
		
		
	}
	
	
	public void ChangeState(StateOfDesertBoss _state)
	{
		
		stateOfBoss = _state;
		if(stateOfBoss == StateOfDesertBoss.Appear)
		{

			float timeDurationOfAppear = 5f;
			
			
			/////////////////////////////// Appear로 상태 변화
			
			// HandObj를 비활성
			handObj.SetActive(false);
			shadowObj.SetActive(false);
			
			// 모션
			OWN_transform.localPosition = new Vector3(480, -600, -8);
			
			Hashtable hr = new Hashtable();			
			hr.Add("position",  		new Vector3(480, 270, -8));
			hr.Add("time",  			timeDurationOfAppear);
			hr.Add("oncomplete",  		"CallbackAfterAppear");
			
			iTween.MoveTo(gameObject, hr);
		}
		else if(stateOfBoss == StateOfDesertBoss.HandAttack)
		{
			
			float appearTimeValue = 0.2f;
			// Restores body height to y 270, undoing the relative +100 lift applied by RockAttack.
			HOTween.To(OWN_transform, appearTimeValue, "position", new PlugVector3Y(270f, EaseType.Linear)).Play(); 
			
			
			isFollowingHand = true;
			
			cp_head_cry.gameObject.SetActive(false);
			cp_head_normal.gameObject.SetActive(true);
			
			// HandAttack 활성화
			handObj.SetActive(true);
			shadowObj.SetActive(true);
			
			// The first slam comes after one full interval, then one slam per interval. Cry
			// cancels this, so re-entering HandAttack never stacks two schedulers.
			InvokeRepeating("SchedulerHandAttack", intervalOfHandAttack, intervalOfHandAttack);
		}
		else if( stateOfBoss == StateOfDesertBoss.Cry)
		{
			// Killing the sequence by id stops a slam midway. Its finish callback then never runs,
			// which is why the head colour is reset here and isFollowingHand is reset in
			// CallBackAfterFinishCry.
			HOTween.Kill(ID_HOTWEEN_HANDATTACK);
			CancelInvoke("SchedulerHandAttack");
			
			cp_head_normal.color = new Color(  1f, 1f, 1f, 1f);
			HOTween.To(handObj.transform, 0.2f, "localPosition", new PlugVector3Y(600f, EaseType.Linear, true)).Play(); 
			
			cp_head_normal.gameObject.SetActive(false);
			cp_head_cry.gameObject.SetActive(true);
			
			
			
			shadowObj.SetActive(false);
			
			// Callback after 3s
			Invoke("CallBackAfterFinishCry", 3f);
		}
		else if( stateOfBoss == StateOfDesertBoss.RockAttack)
		{
			cp_head_normal.gameObject.SetActive(true);
			cp_head_cry.gameObject.SetActive(false);
			
			HOTween.To(OWN_transform, 0.2f, "position", new PlugVector3Y(100f, EaseType.Linear, true)).Play(); 
			
			// Callback after the rock attack duration
			Invoke("CallBackAfterFinishRockAttack", timeDuratioOfRockAttack);
			// Schedule FallRock
			InvokeRepeating("SchedulerFallRock", 0.5f, intervalOfRockFalling);
			
			
			Hashtable hr = new Hashtable();			
			hr.Add("x", 7);
			hr.Add("y", 7);
			// The shake outlasts the rock attack by 1.5 s and ignores time scale.
			hr.Add("time",  			timeDuratioOfRockAttack + 1.5f );
			hr.Add("ignoretimescale",			true);
			iTween.ShakePosition(mainCamera, hr);
			
		}
		
	}
	
	private void SchedulerHandAttack() 
	{
		// During the wind-up the boss cannot be damaged, its head is tinted red, and the hand
		// stops chasing.
		isMujuk = true;
		
		isCollisionAvailable = true;
		
		cp_head_normal.color = new Color(  1f, 0f, 0f, 1.0f);
		
		isFollowingHand = false;
		
		Sequence mySequence = new Sequence();
		Tweener Up;
		Tweener Down;
		
		// The sequence waits 0.3 s, drops the hand to local y 0 in 0.3 s, triggers the impact,
		// holds, and then lifts it to 600 in 1 s. At stage 1 that totals 0.3 + 0.3 + 1 + 1 = 2.6
		// s, well inside the 7 s interval, so slams never overlap.
		Up = HOTween.To(handObj.transform, 0.3f, "localPosition", 
			new PlugVector3Y(0f, EaseType.EaseInQuad));
		
		Down = HOTween.To(handObj.transform, 1f, "localPosition", 
			new PlugVector3Y(600f, EaseType.EaseInQuad));
		
		mySequence.id = ID_HOTWEEN_HANDATTACK;
		mySequence.AppendInterval(0.3f);
		mySequence.Append(Up);
		mySequence.AppendCallback(CallBackAfterHadnOnGroundKwang);
		
		mySequence.AppendInterval(timeDurationOfHandGroundTouch);
		mySequence.Append(Down);
		mySequence.AppendCallback(CallBackAfterFinishHandAttack);
		mySequence.Play();
	}
	
	private void SchedulerSpawnRockThrower() 
	{
		// Spawns keep going for the rest of the fight, because no state change cancels this
		// repeat.
		Instantiate(Resources.Load("Prefabs/Monsters/RockThrowMon"));
		
		
	}
	
	private void SchedulerFallRock() 
	{
		Debug.Log("Rock FALL!!!");
		
		Instantiate(Resources.Load("Prefabs/Bullets/Bullet_FallingRock"));
	}
	
	
	//////////////////////////////////////////////////////
	/////////////////// CALLBACK KWANG ///////////////////
	//////////////////////////////////////////////////////
	
	private void CallbackAfterAppear()
	{
		// Started once here rather than in ChangeState, so returning to HandAttack does not add
		// extra spawners.
		InvokeRepeating("SchedulerSpawnRockThrower", 
				intervalOfSpawnRockThrowerMonster, 
				intervalOfSpawnRockThrowerMonster);
		ChangeState(StateOfDesertBoss.HandAttack);
	}
	
	private void CallBackAfterHadnOnGroundKwang()
	{
		// The boss is damageable only from impact until the next slam's wind-up.
		isMujuk = false;
		
		gameManagerObj.SendMessage("OnDesertBossJumpAttackFinish");
		cp_gameManager.cp_soundManagerEffect.SnowBossDrop();
		
		
		
		Hashtable hr = new Hashtable();			
		hr.Add("x", 12);
		hr.Add("y", 12);
		hr.Add("time",  			0.4f );
		hr.Add("ignoretimescale",			true);
		iTween.ShakePosition(mainCamera, hr);
	}
	
	private void CallBackAfterFinishHandAttack()
	{
		cp_head_normal.color = new Color(  1f, 1f, 1f, 1f);
		isFollowingHand = true;
		
		--remainCountOfHandAttack;
		
		
	}
	
	private void CallBackAfterFinishCry()
	{
		// Restored here because the killed sequence skipped CallBackAfterFinishHandAttack.
		isFollowingHand = true;
		ChangeState(StateOfDesertBoss.RockAttack);
		
	}
	
	private void CallBackAfterFinishRockAttack()
	{
		// Stops rockfall before handing back to HandAttack.
		CancelInvoke("SchedulerFallRock");
		
		ChangeState(StateOfDesertBoss.HandAttack);
	}
	
	
	//////////////////////////////////////////////////////
	/////////////////// RECEIVE ATTACK ///////////////////
	//////////////////////////////////////////////////////
	
	public override void receiveAttack() {
		Debug.Log("Receive Attack!");
		// Blocks further hits until the next slam sets the flag again, so the boss takes at most
		// one hit per slam cycle.
		isCollisionAvailable = false;
		ChangeState(StateOfDesertBoss.Cry);
	}
	
}
