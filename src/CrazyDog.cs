/*
 * Plays a timed coroutine in which a gate and a dog scale in from zero width at one of three fixed
 * spots. The dog then drops down and barks, and it runs off screen toward the side the character
 * is on. The run's completion callback destroys the whole object. isMujuk is set, and the dog's
 * collider stays off until the drop begins.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class CrazyDog : Monster {

    public tk2dSprite cp_gate;          ///< 개주인
    public tk2dAnimatedSprite cp_dog;   ///< 개

    Transform OWN_transform;            ///< 자신의 인스턴스 캐싱
    GameManager cp_gameManger = null;   ///< 게임 매니저 캐싱




    void Awake()
    {
        OWN_transform = this.transform;
        cp_gameManger = GameManager.GetGameManager_cp();
    }

	// Use this for initialization
	IEnumerator Start () {

        //< 일단 비활성화
        cp_dog.transform.localScale = new Vector3(0, 1, 1);
        cp_gate.transform.localScale = new Vector3(0, 1, 1);
        
        this.isMujuk = true;
        cp_dog.collider.enabled = false;    // 샥샥샥 하면 안됨

        //< set (120, 270), (480, 270) , (886, 270) 
        int randNumber = Random.Range(0, 3);
        if (randNumber == 0) OWN_transform.position = new Vector3(120, 270, -8);
        else if (randNumber == 1) OWN_transform.position = new Vector3(480, 270, -8);
        else  OWN_transform.position = new Vector3(886, 270, -8);

        //< timer
        float timeOfGateOpen = 1f;
        // The gate opens over 1 s, the dog appears over 0.5 s, drops for 1 s and runs for 2 s, so
        // the destroy comes about 4.5 s after Start.
        float timeOfDogAppear = 0.5f;
        float timeOfDogDown = 1.0f;
        float timeOfDogRun = 2.0f;

        iTween.ScaleTo(cp_gate.gameObject, new Vector3(1f, 1f, 1f), timeOfGateOpen);
        yield return new WaitForSeconds(timeOfGateOpen);

        //< 개등장
        iTween.ScaleTo(cp_dog.gameObject, new Vector3(1f, 1f, 1f), timeOfDogAppear);
        yield return new WaitForSeconds(timeOfDogAppear);

        //< 개 내려옴
        iTween.MoveTo(cp_dog.gameObject, iTween.Hash("y", 0, "islocal", true, "time", timeOfDogDown));
        cp_dog.collider.enabled = true;


        //< 사운드
        cp_gameManger.cp_soundManagerEffect.CrazyDogBark();


        yield return new WaitForSeconds(timeOfDogDown);


		 GameObject characterObj = GameObject.FindWithTag("CHARACTER");

		//< 달리는 모션 처리

		 if (characterObj.transform.position.x < OWN_transform.position.x) {

			// Only this branch mirrors the dog to face left, toward x -200. The other branch keeps
			// the prefab's facing and runs to x 1100.
			cp_dog.scale = new Vector3(-1.0f, 1.0f, 1.0f);

			// oncompletetarget sends the callback to this object. The tween runs on the dog child,
			// and iTween would otherwise look for CallbackFinishRun on that child.
			iTween.MoveTo(cp_dog.gameObject, iTween.Hash("x", -200, "time", timeOfDogRun, "easetype", iTween.EaseType.linear , "oncomplete" , "CallbackFinishRun" , "oncompletetarget" , this.gameObject ));
		 }
		 else {

			//< 달리는 개
			iTween.MoveTo(cp_dog.gameObject, iTween.Hash("x", 1100, "time", timeOfDogRun, "easetype", iTween.EaseType.linear , "oncomplete" , "CallbackFinishRun" , "oncompletetarget" , this.gameObject ));
		 }


        //< 몬스터 초기화
        InfoTable.SettingMonsterProperties(this, this.kindOf);

	}
	
	// Update is called once per frame
	void Update () {




	}

	void CallbackFinishRun()
	{
		try{
			Destroy(this.gameObject);
		}catch ( System.Exception ) {


		}

	}
}
