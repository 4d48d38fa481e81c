/*
 * Passes trigger contacts with MONSTER- or BOSS-tagged colliders to the game manager by message
 * name, sending the hit object's root. It only does so when that root's Monster or Boss component
 * has collisions enabled.
 */
using UnityEngine;

public class SpikeShoes : MonoBehaviour
{
	public GameObject gameManagerObj;
	
	// Use this for initialization
	void Awake () {
		gameManagerObj = GameObject.FindWithTag("GAMEMANAGER");	
	}
	
	void OnTriggerEnter (Collider _other)
	{
		if(_other.tag == "MONSTER")
		{
			// The tagged collider may sit on a child object, so the component is looked up on the
			// hierarchy root.
			Transform relativeObj = _other.transform.root;
			
			Monster cp_monster = relativeObj.GetComponent<Monster>();
			if(cp_monster.isCollisionAvailable)
			{
				Debug.Log("Spike Shoes Collision Monster!");
				gameManagerObj.SendMessage("OnSpikeShoesCollisionWithMonster", relativeObj.gameObject);
				
			}
		}
		if(_other.tag == "BOSS")
		{
			Debug.Log("Boss SpikeShoes Collision!");
			Transform relativeObj = _other.transform.root;
			
			Boss cp_boss = relativeObj.GetComponent<Boss>();
			if(cp_boss.isCollisionAvailable)
			{
				gameManagerObj.SendMessage("OnSpikeShoesCollisionWithBoss", relativeObj.gameObject);
			}
		}
			
	}
}
