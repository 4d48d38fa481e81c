/*
 * Runs a short-lived swarm effect that reports monster hits to the game manager. The effect fades
 * and is removed twelve seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class Effect_Swarm : MonoBehaviour {
	
	tk2dSprite cp_sprite;
	
	
	bool isFadeOut = false;
	
	IEnumerator Start () {
		cp_sprite = gameObject.GetComponent<tk2dSprite>();
		yield return new WaitForSeconds(12);
		
		
		isFadeOut = true;
		// Once fading starts, alpha drops by 10 per second, so it reaches zero in about 0.1 s,
		// before the 0.3 s destroy.
		Destroy(gameObject, 0.3f);
	}
	
	void Update ()
	{
		if(isFadeOut){
			cp_sprite.color = new Color(1,1,1,cp_sprite.color.a - Time.deltaTime * 10);
		}
		
		// The collider flips state every frame, so it is active only on alternate frames.
		if(cp_sprite.collider.enabled){
			cp_sprite.collider.enabled = false;
		}else{
			cp_sprite.collider.enabled = true;
		}
	}
	void OnTriggerEnter(Collider _other){
		if(_other.tag == "MONSTER"){
			GameManager gameManager = GameManager.GetGameManager_cp();
			Debug.Log("Swarm >Monster Collision!");
			Transform _otherRootTransform = _other.transform.root;
			Monster monster = _otherRootTransform.GetComponent<Monster>();
			
			// The hit is reported with the monster's root object, and only while that monster
			// accepts collisions.
			if(monster.isCollisionAvailable){
				gameManager.SendMessage("OnSwarmCollisionWithMonster",_otherRootTransform.gameObject);
			}
		}
	}
}
