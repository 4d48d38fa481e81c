/*
 * Shows the game-over panel: it first offers to continue the run for a coin price, and otherwise
 * shows the result screen. Start points the buttons at the GameManager object, sets the price from
 * how many continues have been used, and opens the continue query. Paying checks the saved coin
 * count, spends the coins through GameManager, resumes play and destroys the panel. While the shop
 * or the shortage popup is open, child colliders are switched off, and those windows' callbacks
 * switch them back on.
 */
using UnityEngine;

public class GameoverBox : MonoBehaviour {
	public GameObject continueRootObj;
	public GameObject resultRootObj;
	// result
	public UILabel characterMaxLabel;
	public UILabel characterLabel;

	// query
	public UILabel continueQueryLabel;
	public UILabel spendCoinCountLabel;

	public UILabel myRankingLabel;

	public UIButtonMessage titleButtonMSG;
	public UIButtonMessage restartButtonMSG;
	public UIButtonMessage yesButtonMSG;
	public UIButtonMessage noButtonMSG;
	public UIButtonMessage shopButtonMSG;
	public UIButtonMessage rankingButtonMSG;

	public enum StateOfGameOverBox {
		ContinueGameRequest,
		Result
	}

	StateOfGameOverBox stateOf;

	/// <summary>
	/// Price is set once in Start; pushedContinueGame's yes handler both checks and spends this
	/// same value.
	/// </summary>
	int countOfSpendCoin;

	void Start() {
		// buttons 
		GameObject gameMangerGO = GameObject.Find("GameManager");
		titleButtonMSG.target = gameMangerGO;
		restartButtonMSG.target = gameMangerGO;
		rankingButtonMSG.target = gameMangerGO;
		// The shop button messages this panel rather than GameManager, so pushedShopButton runs
		// here.
		shopButtonMSG.target = this.gameObject;


		GameManager gameMangerCp = GameManager.GetGameManager_cp();
		// Price rises by 100 per continue already used, e.g. 2 continues give 300; 4 or more (or
		// any negative count) fall to the else branch and cost 500.
		if( gameMangerCp.countOfContinueGame == 0 ) {
			countOfSpendCoin = 100;
		} else if( gameMangerCp.countOfContinueGame == 1 ) {
			countOfSpendCoin = 200;
		} else if( gameMangerCp.countOfContinueGame == 2 ) {
			countOfSpendCoin = 300;
		} else if( gameMangerCp.countOfContinueGame == 3 ) {
			countOfSpendCoin = 400;
		} else {
			countOfSpendCoin = 500;
		}
		spendCoinCountLabel.text = "X " + countOfSpendCoin;

		ChangeState( StateOfGameOverBox.ContinueGameRequest );
	}

	/// <summary>
	/// The two branches keep exactly one of the two roots active.
	/// </summary>
	public void ChangeState( StateOfGameOverBox _stateOf ) {
		stateOf = _stateOf;
		
		if( stateOf == StateOfGameOverBox.ContinueGameRequest ) {
			continueRootObj.SetActive(true);
			resultRootObj.SetActive(false);
		} else if( stateOf == StateOfGameOverBox.Result ) {
			continueRootObj.SetActive(false);
			resultRootObj.SetActive(true);
		}
	}

	/// <summary>
	/// GetComponentsInChildren without includeInactive only finds colliders on active objects, so
	/// colliders under the hidden root are left as they are.
	/// </summary>
	public void SetEnableButtons( bool _check ) {
		// 버튼 이벤트 끄기
		if( _check ) {
			foreach (Collider collider in GetComponentsInChildren<Collider>()) {
				collider.enabled = true;
			}
		} else {
			foreach (Collider collider in GetComponentsInChildren<Collider>()) {
				collider.enabled = false;
			}
		}
	}

	public void ShowMyRanking( int rank ) {
		myRankingLabel.gameObject.SetActive(true);
		myRankingLabel.text = "RANK : " + rank;
	}

	public void SetCharacterMaxLevelAndCurrentLevel( int _maxLevel, int _currentLevel ) {
		characterMaxLabel.text = "HI LEVEL : " + _maxLevel;
		characterLabel.text = "LEVEL : " + _currentLevel;
	}

	// Events
	public void pushedShopButton() {
		SetEnableButtons( false );
		// Passing this object routes the shop's close event back to
		// delegateCashShop_PushedCloseButton.
		InterfaceGUI.ShowCashShop( this.gameObject );
		// 랭킹창 버튼 비활성화
		GameManager gameManagerCp = GameManager.GetGameManager_cp();
		if( gameManagerCp ) {
			gameManagerCp.cp_rankingBoard.gameObject.SetActive(false);
		}
	}

	public void pushedContinueNoButton() {
		ChangeState(StateOfGameOverBox.Result);
	}

	public void pushedContinueYesButton() {
		GameManager gameManagerCp = GameManager.GetGameManager_cp();
		int currentCoinCount = FileManager.readCoinCount();
		// With 150 coins and a price of 200, a popup opens and the buttons stay off until
		// pushedPopupWindowButton turns them back on.
		if( currentCoinCount < countOfSpendCoin ) {
			// 코인 모자람으로 ㄴㄴ
			MyShared myShardCp = MyShared.shared();
			if( myShardCp.isKorean ) {
				InterfaceGUI.ShowPopupWindow("금화가 부족합니다.", 11, PopupWindow.PopupStyle.OKBtn, this.gameObject);
			} else {
				InterfaceGUI.ShowPopupWindow("Shorts of coins", 11, PopupWindow.PopupStyle.OKBtn, this.gameObject);
			}
			SetEnableButtons(false);
			return;
		}

		// 이어하기
		gameManagerCp.SpendCoinCount(countOfSpendCoin);
		gameManagerCp.pushedContinueGame();
		// 자기자신 파괴
		Destroy( this.gameObject );
	}

	// Common Delegate Btns
	public void delegateCashShop_PushedCloseButton( CashShop _cp_cashShop ) {
		SetEnableButtons( true );

		// 랭킹창 버튼 활성화
		GameManager gameManagerCp = GameManager.GetGameManager_cp();
		if( gameManagerCp ) {
			gameManagerCp.cp_rankingBoard.gameObject.SetActive(true);
		}
	}

	public void pushedPopupWindowButton( PopupWindow _cp_popupWindow ) {
		SetEnableButtons( true );
	}
}
