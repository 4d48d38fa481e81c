/*
 * Base projectile with a kind and an attack power. FireBullet tweens the position once to the
 * target over the given time with HOTween, and can destroy the object when the tween completes.
 */
using UnityEngine;
using Holoville.HOTween;

public class Bullet : MonoBehaviour {
	
	public 	GlobalHeader.BulletKindOf 		kindOf;
	
	public 	int 	attackPower;
	
	public void FireBullet( Vector3 _targetPos, float _time, bool _autoRemove ) 
	{
		Tweener tween = HOTween.To (gameObject.transform, _time, "position", _targetPos); //한번만 움직이는 방법
		if (_autoRemove==true) {
			tween.ApplyCallback (CallbackType.OnComplete, CallbackAfterFinishFire);
		}
		tween.Play ();
	}
	
	public void CallbackAfterFinishFire()
	{
		Destroy (gameObject);
	}
}
