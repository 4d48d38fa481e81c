/*
 * Sends a seed along a curved iTween path to a target while spinning it at a random rate, then
 * destroys it on arrival; ShootSeed relies on the transform cached in Awake.
 */
using UnityEngine;
using System.Collections;

public class Bullet_Seed : Bullet
{
	Transform OWN_transform;
	float sppedOfRotation;

	void Awake ()
	{
		OWN_transform = gameObject.transform;

		sppedOfRotation = Random.Range (-300, 300);
	}

	void Start ()
	{
		attackPower = InfoTable.GetBulletPower (kindOf);
	}

	public void ShootSeed (Vector3 _targetPos, float _speed)
	{
		Vector3 myPos = OWN_transform.position;

		// The peak sits near the horizontal midpoint, raised 200 to 259 units: from (0,0) to
		// (100,0) it lands at x 20 to 79.
		Vector3 plusPos = new Vector3 (myPos.x + (_targetPos.x - myPos.x) / 2 + Random.Range (-30, 30), myPos.y + 200 + Random.Range (0, 60), myPos.z);

		Vector3[] paths = new Vector3[3];
		paths [0] = new Vector3 (myPos.x, myPos.y, myPos.z);
		paths [1] = new Vector3 (plusPos.x, plusPos.y, plusPos.z);
		paths [2] = new Vector3 (_targetPos.x, _targetPos.y, _targetPos.z);

		float overAllDistanc = Vector3.Distance (myPos, plusPos) + Vector3.Distance (plusPos, _targetPos);
		// Duration is the summed length of the two straight legs divided by speed.
		float usingTime = overAllDistanc / _speed;

		Hashtable hash;
		hash = new Hashtable ();
		
		hash.Add ("path", paths);
		hash.Add ("time", usingTime);
		hash.Add ("easetype", iTween.EaseType.linear);
		hash.Add ("oncomplete", "CallbackWhenArriveGround");
		
		iTween.MoveTo (this.gameObject, hash);
	}

	void Update ()
	{
		OWN_transform.Rotate (new Vector3 (0, 0, Time.deltaTime * sppedOfRotation));
	}

	void CallbackWhenArriveGround ()
	{
		Destroy (gameObject);
	}
}
