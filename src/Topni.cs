/*
 * Obstacle that enters, sweeps left and right between x 80 and x 900, and then exits and reports
 * back. The Start coroutine drives each move with iTween and plays a fire sound on each sweep.
 * Update spins topniObj each frame in the direction given by isRightRot, which the coroutine flips
 * before every sweep. A random coin flip adds four extra sweeps. At the end, Delegate_FinishTopni
 * goes to delegateObj and the object destroys itself. cp_gameManager is set in Awake and used
 * without a null check in Start.
 */
using UnityEngine;
using System.Collections;

public class Topni : Obstacles
{
    public GameObject topniObj;
    public GameObject delegateObj;

	GameManager cp_gameManager;

	/// <summary>
	/// True gives a negative z rotation, and false gives a positive one.
	/// </summary>
	bool isRightRot;
	GameObject OWN_gameObject;

	void Awake()
	{
		cp_gameManager = GameManager.GetGameManager_cp();
		// Start position, placed left of the x 80 sweep endpoint before Start's first tween runs.
		this.transform.position = new Vector3(-100, 295, -0.9f);
		OWN_gameObject = this.gameObject;
	}
	
	// Use this for initialization
	IEnumerator Start () 
	{
		isRightRot = true;
		cp_gameManager.cp_soundManagerEffect.TopniFire();
		iTween.MoveTo(OWN_gameObject, iTween.Hash("x",80,"time",2));
		// Entry takes 2 s and is followed by a 1.5 s pause before the first sweep.
		yield return new WaitForSeconds(3.5f);

		// 중간
		iTween.MoveTo(OWN_gameObject, iTween.Hash("x",900,"time",1.5f,"easetype", iTween.EaseType.easeInOutQuad));
		cp_gameManager.cp_soundManagerEffect.TopniFire();
		yield return new WaitForSeconds(2.5f);
		
		// 왼쪽
		isRightRot = false;
		iTween.MoveTo(OWN_gameObject, iTween.Hash("x",80,"time",1.5f,"easetype", iTween.EaseType.easeInOutQuad));
		cp_gameManager.cp_soundManagerEffect.TopniFire();
		yield return new WaitForSeconds(2.5f);
 
		// 오른쪽
		isRightRot = true;
		iTween.MoveTo(OWN_gameObject, iTween.Hash("x",900,"time",1.5f,"easetype", iTween.EaseType.easeInOutQuad));
		cp_gameManager.cp_soundManagerEffect.TopniFire();
		yield return new WaitForSeconds(2.5f);

		// 왼쪽
		isRightRot = false;
		iTween.MoveTo(OWN_gameObject, iTween.Hash("x",80,"time",1.5f,"easetype", iTween.EaseType.easeInOutQuad));
		cp_gameManager.cp_soundManagerEffect.TopniFire();
		yield return new WaitForSeconds(2.5f);


		// 오른쪽
		isRightRot = true;

		// The int overload of Random.Range excludes its max, so this yields 0 or 1, a 50% chance
		// of four more 2.5 s sweeps.
		if(Random.Range(0, 2) == 0)
		{
			iTween.MoveTo(OWN_gameObject, iTween.Hash("x",900,"time",1.5f,"easetype", iTween.EaseType.easeInOutQuad));
			cp_gameManager.cp_soundManagerEffect.TopniFire();
			yield return new WaitForSeconds(2.5f);
			
			// 왼쪽
			isRightRot = false;
			iTween.MoveTo(OWN_gameObject, iTween.Hash("x",80,"time",1.5f,"easetype", iTween.EaseType.easeInOutQuad));
			cp_gameManager.cp_soundManagerEffect.TopniFire();
			yield return new WaitForSeconds(2.5f);
	 
			// 오른쪽
			isRightRot = true;
			iTween.MoveTo(OWN_gameObject, iTween.Hash("x",900,"time",1.5f,"easetype", iTween.EaseType.easeInOutQuad));
			cp_gameManager.cp_soundManagerEffect.TopniFire();
			yield return new WaitForSeconds(2.5f);

			// 왼쪽
			isRightRot = false;
			iTween.MoveTo(OWN_gameObject, iTween.Hash("x",80,"time",1.5f,"easetype", iTween.EaseType.easeInOutQuad));
			cp_gameManager.cp_soundManagerEffect.TopniFire();
			yield return new WaitForSeconds(2.5f);

			// 오른쪽
			isRightRot = true;
		}

		//종료.
		iTween.MoveTo(OWN_gameObject, iTween.Hash("x",-180,"time",1.5f,"easetype", iTween.EaseType.easeInOutQuad));
		
		yield return new WaitForSeconds(1.0f);
		
		// With the 3.5 s entry wait, 2.5 s per sweep and the 1.0 s exit wait, this is reached
		// after 14.5 s, or after 24.5 s when the extra sweeps run.
		Callback_FinishAnimation();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Degrees per second; scaling by deltaTime keeps the speed frame-rate independent, so a
		// 0.02 s frame turns 10 degrees.
		float rotSpeed = 500.0f;
		
		if(isRightRot == true)
			this.topniObj.transform.Rotate(new Vector3(0, 0, (-Time.deltaTime * rotSpeed)));
		else
			this.topniObj.transform.Rotate(new Vector3(0, 0, (Time.deltaTime * rotSpeed)));
	}
	
	 void Callback_FinishAnimation()
	{
		// Unity's overloaded == reports a destroyed component as null, so this returns early if
		// the object was already destroyed.
		if(this == null)
			return;
		
		if(delegateObj != null)
			delegateObj.SendMessage("Delegate_FinishTopni", null, SendMessageOptions.DontRequireReceiver);

		Destroy(this.gameObject);
	}
}
