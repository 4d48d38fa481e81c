/*
 * Thrown rock that spins at a random rate every frame. Awake caches the transform, the game
 * manager and the spin rate, and Start looks up the attack power by kind. ShootRock sends it along
 * an arc through a raised midpoint to the target, and the arrival callback plays the rock-break
 * sound and destroys it.
 */
using UnityEngine;
using System.Collections;

public class Bullet_Rock : Bullet {
	
	private Transform OWN_transform;
	
	private float sppedOfRotation;
	
	private GameManager cp_gameManager;
	
	void Awake()
	{
		cp_gameManager = GameManager.GetGameManager_cp ();
		OWN_transform = this.transform;
		// The integer range gives -300 to 299 degrees per second, and the sign picks the spin
		// direction.
		sppedOfRotation = Random.Range (-300,300);
	}
	
	void Start()
	{
		attackPower = InfoTable.GetBulletPower (kindOf);
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime makes the spin rate per second instead of per frame.
		OWN_transform.Rotate( new Vector3(0,0,Time.deltaTime*sppedOfRotation));
	}
	
	public void ShootRock( Vector3 _targetPos, float _speed ) 
	{
		Vector3 startPos, TargetPos,	mediumPos;//출발위치, 목표위치, 중간위치
		float distance1, distance2;//출발중간간 거리, 중간목표간 거리
		
		startPos = OWN_transform.position;
		TargetPos = _targetPos;
		// The midpoint is halfway in x with -30 to 29 of jitter, and 200 to 259 above the start
		// height, so the arc always rises from where the rock begins.
		mediumPos = new Vector3(	startPos.x + (TargetPos.x - startPos.x) / 2f + Random.Range(-30, 30), 
									startPos.y + 200 + Random.Range(0,60), 
									startPos.z );
		
		Vector3[] temp_path = new Vector3[3];
		temp_path[0] = new Vector3(startPos.x,		startPos.y,		startPos.z);
		temp_path[1] = new Vector3(mediumPos.x,		mediumPos.y,	mediumPos.z);
		temp_path[2] = new Vector3(TargetPos.x,		TargetPos.y,	TargetPos.z);
		distance1 = Vector3.Distance(startPos,		mediumPos);
		distance2 = Vector3.Distance(mediumPos,		TargetPos);
		// For example, legs of 300 and 400 at a speed of 350 give 2 seconds.
		float time = (distance1 + distance2) / _speed;
		
		Hashtable hash = new Hashtable();
		hash.Add ("path", temp_path);
		hash.Add ("time", time);
		hash.Add ("easetype", iTween.EaseType.linear);
		// iTween sends this message to the rock itself on arrival, so the string must match the
		// callback method's name.
		hash.Add ("oncomplete", "CallbackWhenArriveGround");
		
		iTween.MoveTo (this.gameObject, hash);
		
	}
	
	private void CallbackWhenArriveGround()
	{
		cp_gameManager.cp_soundManagerEffect.RockDestroy();
		
		Destroy (this.gameObject);
	}
}
