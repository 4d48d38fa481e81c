/*
 * Base boss component holding stats and hit flags; subclasses override receiveAttack.
 */
using UnityEngine;

public class Boss : MonoBehaviour {
	public GlobalHeader.BossKindOf kindOf;
	public int attackPower;
	public int countOfRemainDefence;
	public int exp;
	
	public bool isMujuk;
	public bool isCollisionAvailable = true;
	
	
	public virtual void receiveAttack()
	{
		
	}
}
