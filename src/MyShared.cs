/*
 * Keeps one shared MyShared component that carries settings and the current game selection, shows
 * an exit prompt on the back key, and credits purchased coins. shared() either finds an instance
 * already in the scene or creates one that persists across scenes, and it runs init only on a
 * created one. OnEnable subscribes to the alert-button event that answers Update's prompt, and
 * OnDisable removes that handler. PurchaseCompleted adds coins through whichever of GameManager
 * and ChoiceSceneManager exist, then saves the GameManager total.
 */
using UnityEngine;

public class MyShared : MonoBehaviour
{
	/// <summary>
	/// Static cache filled by shared(). Code that reads it directly can see null before the first
	/// shared() call.
	/// </summary>
	public static MyShared single;// 단일객체. 전체에서 이 객체를 접근하여 사용한다.
	#region 공유 변수들
	public bool isVibrateUse=true;
	public bool isSoundEnable=true;
	public int rotationStageCount=1;
	public bool isKorean; // 앱의 현재 값

	public bool  isBecauseUnusualPowerExitProgressing ; //비정상종료로 게임을 시작하였는가?
	public GlobalHeader.CharacterType  characterType;
	public GlobalHeader.WeaponKindOf  weaponKindOf;
	public GlobalHeader.BoxKindOf boxKindOf;
	public GlobalHeader.StateOfGame stateOfGame;
	public GlobalHeader.StageKindOf stageKindOf;
	#endregion


	private int frameForGC=120;


	public void OnEnable()
	{
		//이벤트핸들러 등록
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
	}

	public void OnDisable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
	}


	#region 핸들러 메소드
	/// <summary>
	/// Compares the clicked button text with the YES label passed to showAlert in Update, so the
	/// two strings must match. Any other button leaves the app running.
	/// </summary>
	private void alertButtonClickedEvent( string positiveButton )
	{
		if( positiveButton == "YES" )
			Application.Quit();
	}

	#endregion

	// 호출하면 단일객체 리턴
	public static MyShared shared() { //방법1 : 씬에 객체가 존재하는지 확인 후 없는 경우 오브젝트를 생성하여 리턴
		// The first call scans the scene; later calls return the cached reference.
		if(single == null)
		{//씬에 존재하는 MyShared 라는 스크립트를 가진 컴포넌트를 찾는다.
			single = FindObjectOfType(typeof(MyShared)) as MyShared ;
		}

		if (single == null)
        {//씬에 존재하지 않는다면 오브젝트 생성해서 컴포넌트 추가.
			GameObject cp_gameObject=new GameObject("MySharedbject");
			single=cp_gameObject.AddComponent(typeof(MyShared))as MyShared ;
			// Only a created object is kept across scene loads. An instance found in the scene
			// keeps the normal scene lifetime.
			DontDestroyOnLoad(cp_gameObject) ;

			if(single)
				{
					// init runs only for created instances, so a MyShared placed in the scene
					// keeps its own field values.
					single.init() ;
				}
        }
        else
        { // 씬에 존재함.
			
		}

		return single ;

    }

	private void init()
	{
		Debug.Log("MYSHARED INIT CALL!");

		// isKorean is set once from the device language, when the object is created.
		if( Application.systemLanguage == SystemLanguage.Korean )	
		{
			isKorean = true;
			Debug.Log("!!! YOU ARE KOREAN !!!!");
		}
		else 
		{
			isKorean = false;
			Debug.Log("!!! YOU ARE NOT  KOREAN !!!!");
		}
		Application.targetFrameRate=60;
		// Starting selection is the first character type, bare hand, smallest base box and no
		// stage.
		characterType=GlobalHeader.CharacterType.OneHandAttack;
		weaponKindOf=GlobalHeader.WeaponKindOf.Hand;
		boxKindOf=GlobalHeader.BoxKindOf.BaseBoxSmall;
		stageKindOf=GlobalHeader.StageKindOf.None;


	}



	public void PurchaseCompleted(string _productID)
    {
		GameManager cp_gameManager = GameManager.GetGameManager_cp();
		GameObject _gameObject=GameObject.FindWithTag("CHOICESCENE_MANAGER");
		ChoiceSceneManager _choiceSceneManager=null;
		if(_gameObject)
		{
			_choiceSceneManager=_gameObject.GetComponent<ChoiceSceneManager>();
		}

		//코인 추가를 한다.

		UnityEngine.Debug.Log("UNITY> Purchased Success.  product ID  : " + _productID);
       

		int countResult=0;
		// Each product ID picks its cash table row, SET1 row 0 through SET6 row 5; SET3, for
		// example, adds 6000 coins. An unknown ID matches no branch and adds nothing.
		if(_productID==GlobalHeader.PRODUCT_ID_SET1)
		{
			if(cp_gameManager)
			{
				cp_gameManager.AddCoinCount(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(0));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(0);
			}
			// When both managers exist, each receives the coin amount.
			if(_choiceSceneManager)
			{
				_choiceSceneManager.AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(0));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(0);				
			}
		}
		else if(_productID==GlobalHeader.PRODUCT_ID_SET2)
		{
			if(cp_gameManager)
			{
				cp_gameManager.AddCoinCount(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(1));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(1);
			}
			if(_choiceSceneManager)
			{
				_choiceSceneManager.AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(1));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(1);				
			}
		}
		else if(_productID==GlobalHeader.PRODUCT_ID_SET3)
		{
			if(cp_gameManager)
			{
				cp_gameManager.AddCoinCount(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(2));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(2);
			}
			if(_choiceSceneManager)
			{
				_choiceSceneManager.AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(2));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(2);				
			}
		}
		else if(_productID==GlobalHeader.PRODUCT_ID_SET4)
		{
			if(cp_gameManager)
			{
				cp_gameManager.AddCoinCount(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(3));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(3);
			}
			if(_choiceSceneManager)
			{
				_choiceSceneManager.AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(3));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(3);				
			}
		}
		else if(_productID==GlobalHeader.PRODUCT_ID_SET5)
		{
			if(cp_gameManager)
			{
				cp_gameManager.AddCoinCount(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(4));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(4);
			}
			if(_choiceSceneManager)
			{
				_choiceSceneManager.AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(4));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(4);				
			}
		}
		else if(_productID==GlobalHeader.PRODUCT_ID_SET6)
		{
			if(cp_gameManager)
			{
				cp_gameManager.AddCoinCount(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(5));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(5);
			}
			if(_choiceSceneManager)
			{
				_choiceSceneManager.AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(5));
				countResult=InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(5);				
			}
		}

		// Only GameManager's total is saved here; without a GameManager, this method writes
		// nothing.
		if(cp_gameManager)
		{
			FileManager.writeCoinCount(cp_gameManager.countOfHaveCoins);
		}
		



    }



	public void PurchaseFailed()
    {
		UnityEngine.Debug.Log("Purchase Fail!");
    }






	void Update()
	{
		// Escape matches the Android back button. The answer to the prompt comes back through
		// alertButtonClickedEvent.
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			EtceteraAndroid.showAlert("EXIT","어플리케이션을 종료하시겠습니까?","YES","NO");
		}

	}














}
