/*
 * Red ball that flies from its current position along a three-point iTween path. The path arcs
 * through a high, randomly placed midpoint at roughly 400 units per second, and the ball destroys
 * itself when the path ends.
 */
using UnityEngine;

public class Bullet_RedBall : Bullet {

	void Start()
	{
		attackPower = InfoTable.GetBulletPower (kindOf);
	}
	
	public void FireBulletWithWorldTargetPos( Vector3 _targetPos)//타겟위치를 WorldPos으로 입력받음
	{
		float speed = 400;
		
		float time;
		Vector3 	startPos, TargetPos;
		float 		distance1, distance2;
		Vector3[] 	temp_path;
		Vector3		mediumPos;
		
		TargetPos = _targetPos;
		startPos = this.transform.position;
		// The midpoint is halfway across in x, jittered by -10 to 9. Its height is an absolute 500
		// to 639, whatever the start and target heights are.
		mediumPos = new Vector3(startPos.x + (TargetPos.x - startPos.x) / 2f + Random.Range(-10, 10), Random.Range(500, 640), startPos.z);
		temp_path = new Vector3[3];
		temp_path[0] = new Vector3(startPos.x,		startPos.y,		startPos.z);
		temp_path[1] = new Vector3(mediumPos.x,		mediumPos.y,	mediumPos.z);
		temp_path[2] = new Vector3(TargetPos.x,		TargetPos.y,	TargetPos.z);
		distance1 = Vector3.Distance(temp_path[0], temp_path[1]);
		distance2 = Vector3.Distance(temp_path[1], temp_path[2]);
		// The duration is the sum of the two straight legs divided by 400. For example, legs of
		// 300 and 500 give 2 seconds.
		time = (distance1 + distance2) / speed;

		iTween.MoveTo (this.gameObject, iTween.Hash ("path", temp_path, "time", time, "easetype", iTween.EaseType.linear, "oncomplete", "CallbackFinish"));
		
	}
	void CallbackFinish()
	{
		Destroy (this.gameObject);
	}
}
