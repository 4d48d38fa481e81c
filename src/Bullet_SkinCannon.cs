/*
 * Looks up its attack power, then spins endlessly: one relative 360-degree turn per second,
 * repeated 999999 times.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class Bullet_SkinCannon : Bullet
{
	void Start ()
	{
		attackPower = InfoTable.GetBulletPower (kindOf);

		Tweener rotateTween = HOTween.To (transform, 1, "rotation", new PlugQuaternion (new Vector3 (0, 0, 360), EaseType.Linear, true));
		rotateTween.loops = 999999;
		rotateTween.Play ();
	}
}
