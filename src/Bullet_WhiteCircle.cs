/*
 * Moves a bullet to a target along one axis with HOTween, sometimes adding a vertical yoyo bounce,
 * and destroys it when the main move finishes. Each duration is the full 3D distance to the target
 * divided by speed, even though only one axis moves.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class Bullet_WhiteCircle : Bullet
{
	Transform OWN_transform;
	float sineVal;
	
	void Awake ()
	{
		OWN_transform = gameObject.transform;
		
		attackPower = InfoTable.GetBulletPower (kindOf);
	}
	
	void Start ()
	{
	}

	public void FireWithParabolaDirection (Vector3 _targetPos, float _speed)
	{
		float distance = Vector3.Distance (_targetPos, transform.position);
		float usingTime = distance / _speed;

		// Ten yoyo loops of 0.8 s give five dips of 200 units lasting 8 s, whatever the horizontal
		// move's duration.
		Tweener bounceTween = HOTween.To (OWN_transform, 0.8f, "position", new PlugVector3Y (-200, EaseType.EaseInCubic, true));
		bounceTween.loopType = LoopType.Yoyo;
		bounceTween.loops = 10;
		bounceTween.Play ();
		
		float pathX = _targetPos.x - OWN_transform.position.x;
		
		Tweener moveTween = HOTween.To (OWN_transform, usingTime, "position", new PlugVector3X (pathX, EaseType.Linear, true));
		// Only the main move destroys the object, even if the bounce still has loops left.
		moveTween.ApplyCallback (CallbackType.OnComplete, CallbackFinish);
		moveTween.Play ();
	}

	public void FireWithLineDirectionGaro (Vector3 _targetPos, float _speed, bool _onlyLineDir)
	{
		float distance = Vector3.Distance (_targetPos, transform.position);
		float usingTime = distance / _speed;

		if (_onlyLineDir) {
		}
		else {
			// Integer Random.Range(0, 2) yields 0 or 1, so half these shots bounce upward; with
			// _onlyLineDir true there is never a bounce.
			if (Random.Range (0, 2) == 0) {		// up
				Tweener bounceTween = HOTween.To (OWN_transform, 0.8f, "position", new PlugVector3Y (200, EaseType.EaseOutCubic, true));
				bounceTween.loopType = LoopType.Yoyo;
				bounceTween.loops = 60;
				bounceTween.Play ();
			}
		}
		
		float pathX = _targetPos.x - OWN_transform.position.x;
		
		Tweener moveTween = HOTween.To (OWN_transform, usingTime, "position", new PlugVector3X (pathX, EaseType.Linear, true));
		moveTween.ApplyCallback (CallbackType.OnComplete, CallbackFinish);
		moveTween.Play ();
	}

	public void FireWithLineDirectionSero (Vector3 _targetPos, float _speed)
	{
		float distance = Vector3.Distance (_targetPos, transform.position);
		float usingTime = distance / _speed;

		// In this vertical variant only y changes and x stays where it is.
		float pathY = _targetPos.y - OWN_transform.position.y;
		
		Tweener moveTween = HOTween.To (OWN_transform, usingTime, "position", new PlugVector3Y (pathY, EaseType.Linear, true));
		moveTween.ApplyCallback (CallbackType.OnComplete, CallbackFinish);
		moveTween.Play ();
	}
	
	void CallbackFinish ()
	{
		Destroy (gameObject);
	}
}
