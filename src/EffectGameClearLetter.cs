/*
 * Finds the tagged game manager on landing to play the letter sound and stop the background music,
 * and destroys the effect when its animation finishes.
 */
using UnityEngine;

public class EffectGameClearLetter : MonoBehaviour {
	
	public void CallbackOnTheGround(){
		var gameManagerObj = GameObject.FindWithTag("GAMEMANAGER");
		var gameManager = gameManagerObj.GetComponent<GameManager>();
		
		gameManager.cp_soundManagerEffect.GoodBoxLetterAppear();
		gameManager.cp_soundManagerBackground.BackgroundMusicStop();
	}
	public void CallbackFinishAnimation(){
		Destroy(gameObject);
	}
}
