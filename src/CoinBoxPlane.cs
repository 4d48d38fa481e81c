/*
 * Plays the sequence for a coin box dropped from a plane: a fly sound on start, then, once the
 * drop finishes, a landing sound, the opening animation and a burst of coins. A final large coin
 * is then spawned, and its value depends on the stage rotation count in MyShared.
 */
using UnityEngine;
using System.Collections;

public class CoinBoxPlane : MonoBehaviour {
	
	public tk2dAnimatedSprite cp_animatedCoinBox;
	
	
	// Use this for initialization
	void Start () {
		GameManager gameManager = GameManager.GetGameManager_cp();
		gameManager.cp_soundManagerEffect.CoinBoxPlaneFly();
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void FinishDropCoinBox(){
		//상자가 땅에 떨어짐. 지랄해줌.
		StartCoroutine("SpawnCoin");
	}
	
	public IEnumerator SpawnCoin(){
		GameManager cp_gameManager = GameManager.GetGameManager_cp();
		cp_gameManager.cp_soundManagerEffect.CoinBoxDropGround();
		
		yield return new WaitForSeconds(0.7f);
		cp_animatedCoinBox.Play("boxopen");
		cp_gameManager.cp_soundManagerEffect.CoinBoxOpen();
		
		
		int i = 0;
		// The int overload excludes the maximum, so 5 to 14 coins are spawned. Each gets an x
		// offset of -5 to 4 from the box and slides -300 to 299 units sideways over one second.
		int countOfCoins = Random.Range(5,15);
		GameObject coinObj;
		while(i < countOfCoins){
			coinObj = Instantiate(Resources.Load("Prefabs/Coin/Coin"), new Vector3(cp_animatedCoinBox.transform.position.x+Random.Range(-5,5), 270, -6), Quaternion.identity) as GameObject;
			iTween.MoveBy(coinObj, new Vector3(Random.Range(-300,300),0,0), 1.0f);
			cp_gameManager.cp_soundManagerEffect.CoinAppear();
			yield return new WaitForSeconds(Random.Range(0.01f,0.1f)); 
			i++;
		}
		
		yield return new WaitForSeconds(1.0f);
		cp_gameManager.cp_soundManagerEffect.CoinAppear();
		
		coinObj = Instantiate(Resources.Load("Prefabs/Coin/Coin"), new Vector3(cp_animatedCoinBox.transform.position.x+Random.Range(-5,5), 270, -6), Quaternion.identity) as GameObject;
		// The large final coin has its count set directly rather than through SetCoinCount, so its
		// sprite is not re-tinted. Rotation counts 1 to 4 give 50, 80, 110 and 140; any other
		// count gives 200.
		coinObj.transform.localScale = new Vector3(3.0f,3.0f,1);

		Coin cp_coin = coinObj.GetComponent<Coin>();
		
		
		MyShared share = MyShared.shared();	
		if(share.rotationStageCount == 1){
			cp_coin.countOfCoinContain = 50;
		}else if(share.rotationStageCount == 2){
			cp_coin.countOfCoinContain = 80;
		}else if(share.rotationStageCount == 3){
			cp_coin.countOfCoinContain = 110;
		}else if(share.rotationStageCount == 4){
			cp_coin.countOfCoinContain = 140;
		}else{
			cp_coin.countOfCoinContain = 200;
		}
	}
}
