/*
 * Reports weapon hits to the GameManager object: the trigger collider sends a message when it
 * enters a monster, a monster shield or a boss. SetIsCanAttack switches that collider on and off,
 * and Start takes the weapon kind from MyShared.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
	//공격가능여부
	public bool isCanAttack = true;
	
	public GlobalHeader.WeaponKindOf kindOf;
	private GameObject gameManagerObj;
	private GameObject OWN_gameObject;
	
	// Use this for initialization
	void Awake()
	{
		OWN_gameObject = gameObject;
		// Looked up by name once, so an object named GameManager must exist when the weapon wakes.
		gameManagerObj = GameObject.Find("GameManager");
		isCanAttack = true;
	}
	
	void Start()
	{	
		// Only CutterKnife overrides the kind; otherwise the value set on the component is kept.
		if(MyShared.shared().weaponKindOf == GlobalHeader.WeaponKindOf.CutterKnife)
		{
			kindOf = GlobalHeader.WeaponKindOf.CutterKnife;
		}
		else
		{
			//REGULAR
		}
		
		Debug.Log("Weapon KindOf : " + kindOf);
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	/// <summary>
	/// A disabled collider raises no trigger events, so no hits are reported while attacking is
	/// off.
	/// </summary>
	public void SetIsCanAttack(bool _canAttack)
	{
		isCanAttack = _canAttack;
		
		if(_canAttack)
		{
			collider.enabled = true;
		}
		else
		{
			collider.enabled = false;
		}
	}
	
	void OnTriggerEnter(Collider _other)
	{
		if(_other.tag == "MONSTER")
		{
			// A hit on a child collider is resolved to the root, whose Monster component holds the
			// isMujuk and collision flags; the root object is what gets sent.
			Transform _parent = _other.transform.root;
			Monster _parentScr = _parent.GetComponent<Monster>();
			
			if(_parentScr.isMujuk == true)
			{
				return;
			}
			
			if(_parentScr.isCollisionAvailable == true)
			{
				gameManagerObj.SendMessage("OnWeaponCollisionWithMonster", _parent.gameObject);
			}
		}
		
		if(_other.tag == "MONSTER_SHIELD")
		{
  			// Shield hits send the shield collider's own object, not its root.
  			gameManagerObj.SendMessage("OnWeaponCollisionWithMonsterShield", _other.gameObject);
		}
		
		if(_other.tag == "BOSS")
		{
			// Bosses are resolved to their root the same way as monsters, and both flags are
			// checked in one condition.
			Transform _parent = _other.transform.root;
			Boss _parentScr = _parent.GetComponent<Boss>();
			
			if(_parentScr.isMujuk == false && _parentScr.isCollisionAvailable == true)
			{
				gameManagerObj.SendMessage("OnWeaponCollisionWithBoss", _parent.gameObject);
			}
		}
	}
}
