/*
 * Waits half a second, fades the animated sprite's alpha to zero over half a second with HOTween,
 * then destroys the object, about one second in total.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Effect_mysteryboss_disappear : MonoBehaviour {

	IEnumerator Start ()
	{
		var cp_animSp = gameObject.GetComponent<tk2dAnimatedSprite>();
		
		yield return new WaitForSeconds(0.5f);
		HOTween.To(cp_animSp, 0.5f, "color", new Color(1,1,1, 0)).Play();
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}
	
	void Update ()
	{
	
	}
}
