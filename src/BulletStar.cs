/*
 * Star projectile that looks up its attack power by kind at Start, then flies in a straight line
 * to a target and destroys itself on arrival.
 */
using UnityEngine;

public class BulletStar : Bullet {
	void Start()
	{
		attackPower = InfoTable.GetBulletPower (kindOf);
	}
	
	public void FireWithTarget(Vector3 _target)
	{
		float speed = 100;
		// The duration is distance divided by 100 units per second, so a target 250 units away
		// takes 2.5 seconds.
		float time = Vector3.Distance(_target, transform.position) / speed;
		iTween.MoveTo (gameObject, iTween.Hash ("position", _target, "time", time, "easetype", iTween.EaseType.linear, "oncomplete", "CallbackFinish"));
	}
	
	void CallbackFinish()
	{
		Destroy (gameObject);
	}
}
