/*
 * Falling rock: at Start it looks up its power, moves itself to a random x high above, and waits
 * one second. It then slides its child rock object down to the parent's origin over 0.8 s, plays
 * the rock-break sound and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Bullet_FallingRock : Bullet {
	
	public GameObject rockObj;
	public GameObject targetObj;

	IEnumerator Start () //위에서 떨어지는 로직 구현
	{
		attackPower = InfoTable.GetBulletPower (kindOf);
		// The integer Random.Range excludes its maximum, so x runs from 50 to 909.
		transform.position = new Vector3 (Random.Range (50, 910), 270, -8);
		
		yield return new WaitForSeconds(1.0f);

		float _timeOfFalling = 0.8f;
		Hashtable hash = new Hashtable();
		// Because islocal is set, this zero target is the parent's own position, which was fixed
		// by the random placement above.
		hash.Add ("position", new Vector3 (0, 0, 0));
		hash.Add ("time", _timeOfFalling);
		hash.Add ("easetype", iTween.EaseType.linear); 
		hash.Add ("islocal", true);
		
		iTween.MoveTo (rockObj, hash);
		// The tween runs on rockObj, so this object's cleanup is timed with Invoke using the same
		// 0.8 s as the fall.
		Invoke ("CallbackAfterFinishFalling", _timeOfFalling);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void CallbackAfterFinishFalling()
	{
		GameManager		gameManager = GameManager.GetGameManager_cp ();
		gameManager.cp_soundManagerEffect.RockDestroy();
		
		Destroy (gameObject);
	}
}
