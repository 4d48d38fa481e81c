/*
 * When its animation finishes, shakes the main camera by 7 units on x and y for 0.3 s, ignoring
 * time scale so the shake still runs when time is slowed or paused, then plays the attached audio.
 */
using UnityEngine;
using System.Collections;

public class FeverFlag : MonoBehaviour {
	
	public void OnAnimationFinish(){
		GameObject mainCameraObj = GameObject.FindWithTag("MainCamera");
		Hashtable iTweenHashTable = new Hashtable();
		iTweenHashTable.Add("x",7);
		iTweenHashTable.Add("y",7);
		iTweenHashTable.Add("time",0.3f);
		iTweenHashTable.Add("ignoretimescale", true);
		iTween.ShakePosition(mainCameraObj, iTweenHashTable);
		
		audio.Play();
		
	}
	
}
