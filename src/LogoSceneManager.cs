/*
 * Waits 1.5 s, drops the logo to y 320 with an elastic bounce over 0.5 s, then after 3 s more
 * loads TitleScene.
 */
using UnityEngine;
using System.Collections;

public class LogoSceneManager : MonoBehaviour {


	public GameObject logoObj;

	IEnumerator Start()
	{
		
		yield return new WaitForSeconds(1.5f);
		iTween.MoveTo( logoObj, iTween.Hash( "y", 320, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(3.0f);

		Application.LoadLevel("TitleScene");

	}


	
	

	void Update () {

	
	}
}
