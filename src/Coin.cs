/*
 * Holds the coin value of a collectible coin and scales, tints and re-times its sprite animation
 * by that value.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	
	public int countOfCoinContain;
	
	public tk2dSprite cp_cointSprite;
	
	public void SetCoinCount(int coinCount){
		countOfCoinContain = coinCount;
		
		// A count of 1 keeps full scale; 2 to 9 shrinks the coin to 0.7, slows the animation and
		// tints it; 10 and above restores full scale, slows it further and turns it red. A count
		// of 0 or below only stores the value.
		if(coinCount == 1){
			cp_cointSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}else if(coinCount > 1 && coinCount < 10){
			cp_cointSprite.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
			cp_cointSprite.animation["anim_coin"].speed = 0.8f;
			cp_cointSprite.color = new Color(0.0f, 1.0f, 0.8f);
		}else if(coinCount >= 10){
			cp_cointSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			cp_cointSprite.animation["anim_coin"].speed = 0.6f;
			cp_cointSprite.color = new Color(1.0f, 0.0f, 0.0f);
		}
	}
}
