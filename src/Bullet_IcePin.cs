using UnityEngine;

public class Bullet_IcePin : Bullet {
	void Start()
	{
		attackPower = InfoTable.GetBulletPower (kindOf);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
