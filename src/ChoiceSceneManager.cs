/*
 * Drives the pre-game selection screen, where the player picks a box skin and an attack type, buys
 * them with coins, and starts a run. Box and character objects slide between left, center and
 * right anchors with iTween, and the centered one becomes the selection. Coin balance and purchase
 * flags are read from and written to FileManager, and the coin label is refreshed after every
 * change. Store purchase callbacks credit coins by product ID. Opening the cash shop disables
 * every child collider until the shop's close callback re-enables them. Play copies the choices
 * into the MyShared singleton before loading the game scene.
 */
using UnityEngine;

public class ChoiceSceneManager : MonoBehaviour {
	/// <summary>
	/// Coin price of the two-hand attack type; it is used both for the label and for the balance
	/// check in PushedBuyCharacter.
	/// </summary>
	private const int PRICE_TWOHAND_CHARACTER = 3000;
	
	public GameObject[] boxes;
	
	public Transform posOfLeft;
	public Transform posOfCenter;
	public Transform posOfRight;
	
	public Transform posOfLeftOfCharacter;
	public Transform posOfCenterOfCharacter;
	public Transform posOfRightOfCharacter;
	
	public UILabel speedLabel;
	public UILabel defenceLabel;
	public UILabel energyLabel;
	public UILabel priceBoxLabel;
	public UILabel haveCoinLabel;
	
	public UILabel priceCharacterLabel;
	
	public GameObject boxPriceModuleObj;
	public GameObject characterPriceModuleObj;
	
	public GameObject oneHadnCharacterObj;
	public GameObject twoHandCharacterObj; 
	
	
	public SoundManagerForEffect cp_soundEffect;
	
	public UIPanel panelOfCashShop;
	
	
	
	
	/// <summary>
	/// The box object currently in the center slot; button handlers and SetBoxForCharacter read its
	/// Box component.
	/// </summary>
	public GameObject selectedBox;
	public GlobalHeader.CharacterType selectedCharacterType = GlobalHeader.CharacterType.OneHandAttack;
	
	
	/// <summary>
	/// Cached in Start; every button handler reads its sound and language flags, so Start must run
	/// before any button press.
	/// </summary>
	private MyShared share;
	
	#region - IABAndroidManager implements
	/// <summary>
	/// Handlers are attached through the IABAndroidManager type itself, so each one must be removed
	/// again in OnDisable to keep the events from calling into a disabled or destroyed manager.
	/// </summary>
	void OnEnable()
	{
		// Listen to all events
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent += transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent += transactionRestoreFailedEvent;
	}


	void OnDisable()
	{
		// Remove all event handlers
		IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent -= transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent -= transactionRestoreFailedEvent;
	}
		
		void billingSupportedEvent( bool isSupported )
		{
			Debug.Log( "billingSupportedEvent: " + isSupported );
		}
		
		
		void purchaseSignatureVerifiedEvent( string signedData, string signature )
		{
			Debug.Log( "purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature );
		}
		
		
		/// <summary>
		/// Each coin-set product ID is mapped to a zero-based set index for InfoTable, so coinset1
		/// credits set 0 and coinset6 credits set 5. Any other ID credits nothing but is still
		/// logged.
		/// </summary>
		void purchaseSucceededEvent( string productId )
		{
			if(productId == "com.boxman.coinset1"){
				AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(0));
			}else if(productId == "com.boxman.coinset2"){
				AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(1));
			}else if(productId == "com.boxman.coinset3"){
				AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(2));
			}else if(productId == "com.boxman.coinset4"){
				AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(3));
			}else if(productId == "com.boxman.coinset5"){
				AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(4));
			}else if(productId == "com.boxman.coinset6"){
				AddCoin(InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(5));
			}
			
			
			Debug.Log( "purchaseSucceededEvent: " + productId );
		}


		void purchaseCancelledEvent( string error )
		{
			Debug.Log( "purchaseCancelledEvent: " + error );
		}
		
		
		void purchaseRefundedEvent( string productId )
		{
			Debug.Log( "purchaseRefundedEvent: " + productId );
		}
		
		
		void purchaseFailedEvent( string error )
		{
			Debug.Log( "purchaseFailedEvent: " + error );
		}
		
		
		void transactionsRestoredEvent()
		{
			Debug.Log( "transactionsRestoredEvent" );
		}
		
		
		void transactionRestoreFailedEvent( string error )
		{
			Debug.Log( "transactionRestoreFailedEvent: " + error );
		}
		#endregion
	
	// Use this for initialization
	void Start () 
	{
		// Every box and both characters are first parked at the right anchors. The default
		// selection (the small base box and the one-hand type) is then animated into the center.
		share = MyShared.shared();
		
		foreach(GameObject obj in boxes)
		{
			obj.transform.position = posOfRight.position;
		}
		
		oneHadnCharacterObj.transform.position = posOfRightOfCharacter.position;
		twoHandCharacterObj.transform.position = posOfRightOfCharacter.position;
		
		ShowBoxWithKindOf(GlobalHeader.BoxKindOf.BaseBoxSmall);
		ShowOneHandCharacter();
		
		ReloadCoinLabel();
	}
	
	/// <summary>
	/// Toggles every collider under this object, which switches the screen's buttons on or off
	/// together. PushedShop turns them off and the cash shop close callback turns them back on.
	/// </summary>
	public void SetEnableButtons(bool _check){
		if(_check){
			foreach(Collider collider in gameObject.GetComponentsInChildren<Collider>()){
				collider.enabled = true;
			}
		}else{
			foreach(Collider collider in gameObject.GetComponentsInChildren<Collider>()){
				collider.enabled = false;
			}
		}
	}
	

	/// <summary>
	/// Boxes are laid out by enum order. The matching kind moves to the center, lower kinds move
	/// left and higher kinds move right. Choosing BaseBoxMiddle, for example, sends BaseBoxSmall
	/// left and every kind above Middle right.
	/// </summary>
	public void ShowBoxWithKindOf(GlobalHeader.BoxKindOf _kindOf){
		
		foreach(GameObject obj in boxes){
			Box box = obj.GetComponent<Box>();
			if(box.kindOf == _kindOf){
				iTween.MoveTo(obj,posOfCenter.position, 0.2f);
				
				selectedBox = obj;
				
				speedLabel.text = "SPEED : "+box.levelOfSpeed;
				defenceLabel.text = "DEFENCE : "+box.levelOfDefense;
				energyLabel.text = "ENERGY : "+box.levelOfEnergy;
				priceBoxLabel.text = "X "+box.price;
				
				// The price row is hidden when the box is already owned or costs 0, so it only
				// appears for a box that still has to be bought.
				if(box.isPurchased){
					boxPriceModuleObj.SetActive(false);
				}else{
					if(box.price == 0){
						boxPriceModuleObj.SetActive(false);
					}else{
						boxPriceModuleObj.SetActive(true);
					}
				}
			}
			
			if(box.kindOf < _kindOf){
				iTween.MoveTo(obj,posOfLeft.position, 0.2f);
			}
			if(box.kindOf > _kindOf)
			{
				iTween.MoveTo(obj,posOfRight.position, 0.2f);
			}
		}
	}
	
	/// <summary>
	/// The two-hand character returns to the right. The one-hand type needs no purchase, so its
	/// price row is always hidden.
	/// </summary>
	public void ShowOneHandCharacter(){
		iTween.MoveTo(twoHandCharacterObj,posOfRightOfCharacter.position, 0.2f);
		iTween.MoveTo(oneHadnCharacterObj,posOfCenterOfCharacter.position, 0.2f);
		
		selectedCharacterType = GlobalHeader.CharacterType.OneHandAttack;
		characterPriceModuleObj.SetActive(false);
		
	}
	
	/// <summary>
	/// The one-hand character moves to the left slot. The price row shows only if FileManager has
	/// no purchase recorded for the two-hand type.
	/// </summary>
	public void ShowTwoHandCharacter(){
		iTween.MoveTo(twoHandCharacterObj,posOfCenterOfCharacter.position, 0.2f);
		iTween.MoveTo(oneHadnCharacterObj,posOfLeftOfCharacter.position, 0.2f);
		
		
		selectedCharacterType = GlobalHeader.CharacterType.TwoHandAttack;
		bool _isPurchased = FileManager.ReadCharacterBuyWithKindOf(GlobalHeader.CharacterType.TwoHandAttack);
		if(_isPurchased){
			characterPriceModuleObj.SetActive(false);
		}else{
			characterPriceModuleObj.SetActive(true);
		}
		priceCharacterLabel.text = "X "+PRICE_TWOHAND_CHARACTER;
	}
	
	/// <summary>
	/// Both coin helpers write through FileManager first and then re-read the stored count for the
	/// label, so the label shows the persisted value.
	/// </summary>
	public void AddCoin(int count){
		FileManager.addCoinCount(count);
		ReloadCoinLabel();
	}
	public void SpendCoin(int count){
		FileManager.spendCoinCount(count);
		ReloadCoinLabel();
	}
	
	public void ReloadCoinLabel(){
		int coinCount = FileManager.readCoinCount();
		haveCoinLabel.text = "X "+coinCount;
	} 
	
	
	
	// Toast message
	public static void ShowToastMessage(string _message, float _time){
		// A new toast is loaded from Resources and parented under the scene object named
		// PanelToastMessage. Its scale and position are reset so it sits at the panel origin. The
		// method is static, so other screens can call it without a manager instance.
		var toastMessageObj = Instantiate(Resources.Load("Prefabs/ToastMessage/ToastMessage")) as GameObject;
		
		var panelToastMessage = GameObject.Find("PanelToastMessage");
		
		toastMessageObj.transform.parent = panelToastMessage.transform;
		toastMessageObj.transform.localScale = new Vector3(1,1,1);
		toastMessageObj.transform.localPosition = new Vector3(0,0,0);
		
		var cp_toastMessage = toastMessageObj.GetComponent<ToastMessage>();
		cp_toastMessage.ShowToastMessage(_message, _time);
	}
	
	
	
	//캐릭터에 박스 씌우기
	public void SetBoxForCharacter(){
		// Maps the selected box kind to its prefab path and puts a fresh copy on each character's
		// BoxAnchor, replacing the box already there.
		string _strPath = string.Empty;
		
		if(selectedBox == null){
			return;
		}
		Box box = selectedBox.GetComponent<Box>();
		
		if		(box.kindOf == GlobalHeader.BoxKindOf.BaseBoxSmall){
			_strPath = "Prefabs/Boxes/BoxBaseSmall";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.BaseBoxMiddle){
			_strPath = "Prefabs/Boxes/BoxBaseMiddle";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.BaseBoxBig){
			_strPath = "Prefabs/Boxes/BoxBaseBig";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.Blue_A){
			_strPath = "Prefabs/Boxes/BoxBlueA";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.PinkHeart){
			_strPath = "Prefabs/Boxes/BoxPinkHeart";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.Skul){
			_strPath = "Prefabs/Boxes/BoxSkul";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.YellowRibbon){
			_strPath = "Prefabs/Boxes/BoxYellowRibbon";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.Zbra){
			_strPath = "Prefabs/Boxes/BoxZbra";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.Cat){
			_strPath = "Prefabs/Boxes/BoxCat";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.Metal){
			_strPath = "Prefabs/Boxes/BoxMetal";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.Angel){
			_strPath = "Prefabs/Boxes/BoxAngel";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.IceMountain){
			_strPath = "Prefabs/Boxes/BoxIceMountain";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.Drum){
			_strPath = "Prefabs/Boxes/BoxDrum";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.BlackCircle){
			_strPath = "Prefabs/Boxes/BoxBlackCircle";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.Millitery){
			_strPath = "Prefabs/Boxes/BoxMillitery";
		}else if(box.kindOf == GlobalHeader.BoxKindOf.Scream){
			_strPath = "Prefabs/Boxes/BoxScream";
		}
		
		var boxObj = Instantiate(Resources.Load(_strPath), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		
		var anchor = oneHadnCharacterObj.transform.FindChild("BoxAnchor");
		var positionForBox = new Vector3(0,0,0);
		var rotationForBox = new Quaternion(0,0,0,0);
		var scaleForBox = new Vector3(0,0,0);
		// Destroy is deferred to the end of the frame, so the child count does not shrink while
		// this loop runs. Every old child is removed, and the new box takes the transform of the
		// last child visited.
		for(int i = 0 ;  i < anchor.GetChildCount() ; i++){
			var prevBox = anchor.GetChild(i);
			positionForBox = prevBox.localPosition;
			rotationForBox = prevBox.rotation;
			scaleForBox = prevBox.localScale;
			
			
			Destroy(prevBox.gameObject);
		}
		
		
		boxObj.transform.parent = anchor;
		boxObj.transform.localPosition = positionForBox;
		// World rotation is copied rather than local rotation.
		boxObj.transform.rotation = rotationForBox;
		boxObj.transform.localScale = scaleForBox;
		
		
		
		var boxObj2 = Instantiate(Resources.Load(_strPath), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		var anchor2 = twoHandCharacterObj.transform.FindChild("BoxAnchor");
		// The two-hand character copies its first anchor child's transform, and only that child is
		// destroyed.
		var objChild = anchor2.GetChild(0);
		boxObj2.transform.parent = anchor2;
		boxObj2.transform.localPosition = objChild.localPosition;
		boxObj2.transform.rotation = objChild.rotation;
		boxObj2.transform.localScale = objChild.localScale;
		
		
		Destroy(objChild.gameObject);
		
		
	}
	
	public void PushedBack(){
		// The music object is destroyed with a 0.3 s delay before the title scene loads.
		var bgm = GameObject.Find ("BackgroundMusic_UntilChoiceScene");
		if(bgm){
			Destroy(bgm, 0.3f);
		}
		if(share.isSoundEnable)
			cp_soundEffect.ButtonClick1();
		
		Application.LoadLevel("TitleScene");
	}
	
	public void PushedPlay(){
		if(share.isSoundEnable)
			cp_soundEffect.ButtonClick1();
		
		
		bool _isBuyBox = false;
		bool _isBuyCharacterType = false;
		
		// The one-hand type is always usable; the two-hand type needs a stored purchase.
		if(selectedCharacterType == GlobalHeader.CharacterType.OneHandAttack){
			_isBuyCharacterType = true;
		}else if(selectedCharacterType == GlobalHeader.CharacterType.TwoHandAttack){
			if(FileManager.ReadCharacterBuyWithKindOf(selectedCharacterType)){
				_isBuyCharacterType = true;
			}else{
				_isBuyCharacterType = false;
			}
		}
				
		Box box = selectedBox.GetComponent<Box>();
		// The small base box is always usable; every other kind must be recorded as bought in
		// FileManager.
		if(box.kindOf == GlobalHeader.BoxKindOf.BaseBoxSmall){
			_isBuyBox = true;
		}else{
			_isBuyBox = FileManager.ReadBoxBuyWithKindOf(box.kindOf);
		}
		
		
		// The choice is committed to MyShared only when both the box and the attack type are
		// usable. Otherwise a separate toast is shown for each part that is missing.
		if(_isBuyBox && _isBuyCharacterType){
			MyShared.shared().characterType = selectedCharacterType;
			MyShared.shared().boxKindOf = box.kindOf;
			
			var bgm = GameObject.Find ("BackgroundMusic_UntilChoiceScene");
			if(bgm){
				Destroy(bgm, 0.3f);
			}
			
			
			Application.LoadLevel("GameScene1");
		}else{
			
			
			if(!_isBuyBox){
				if(share.isKorean){
					ShowToastMessage("사용가능한 박스를 선택해주세요.",3.0f);
				}else{
					ShowToastMessage("Choose available Box, again",3.0f);	
				}
			}
			
			if(!_isBuyCharacterType){
				if(share.isKorean){
					ShowToastMessage("사용가능한 공격 타입을 선택해주세요",3.0f);
				}else{
					ShowToastMessage("Choose available CharacterType, again",3.0f);	
				}
			}
		}
	}
	/// <summary>
	/// Buttons are disabled before the shop is created. The shop receives this GameObject so it can
	/// report back; delegateCashShop_PushedCloseButton then restores the buttons.
	/// </summary>
	public void PushedShop(){ 
		if(share.isSoundEnable)
			cp_soundEffect.ButtonClick1();
		
		SetEnableButtons(false);
		
		var cashShopObj = Instantiate(Resources.Load("Prefabs/CashShop/CashShop")) as GameObject;
		cashShopObj.transform.parent = panelOfCashShop.transform;
		cashShopObj.transform.localScale = new Vector3(1,1,1);
		cashShopObj.transform.localPosition = new Vector3(0,0,0);
		
		var cp_cashShop = cashShopObj.GetComponent<CashShop>();
		cp_cashShop.initWithDelegate(gameObject);
	}
	/// <summary>
	/// Moves the selection to the next higher box kind, with Scream as the upper stop. The
	/// character's box is refreshed afterwards.
	/// </summary>
	public void PushedLeftBoxButton(){
		if(share.isSoundEnable)
			cp_soundEffect.ButtonClick1();
		
		
		if(selectedBox != null){
			Box box = selectedBox.GetComponent<Box>();
			if(box.kindOf == GlobalHeader.BoxKindOf.Scream){
				return;
			}else{	
				ShowBoxWithKindOf(box.kindOf+1);
			}
		}
		
		SetBoxForCharacter();
	}
	/// <summary>
	/// Moves the selection to the next lower box kind, with BaseBoxSmall as the lower stop.
	/// </summary>
	public void PushedBoxRightButton(){
		if(share.isSoundEnable)
			cp_soundEffect.ButtonClick1();
		
		if(selectedBox != null){
			Box box = selectedBox.GetComponent<Box>();
			if(box.kindOf == GlobalHeader.BoxKindOf.BaseBoxSmall){
				return;
			}else{
				ShowBoxWithKindOf(box.kindOf-1);
			}	
		}
		
		SetBoxForCharacter();
	}
	/// <summary>
	/// Each character arrow acts only from the opposite selection, so repeated presses do nothing.
	/// </summary>
	public void PushedLeftCharacterButton(){
		if(share.isSoundEnable)
			cp_soundEffect.ButtonClick1();
		
		
		if(selectedCharacterType == GlobalHeader.CharacterType.OneHandAttack){
			ShowTwoHandCharacter();
		}
	}
	public void PushedCharacterRighttButton(){
		if(share.isSoundEnable)
			cp_soundEffect.ButtonClick1();
		
		
		if(selectedCharacterType == GlobalHeader.CharacterType.TwoHandAttack){
			ShowOneHandCharacter();
		}
	}
	
	public void PushedBuyBox(){
		if(share.isSoundEnable)
			cp_soundEffect.ButtonClick1();
		
		if(selectedBox != null){
			Box box = selectedBox.GetComponent<Box>();
			int _countOfCoinWhichUserHave = FileManager.readCoinCount();
			// Example: with 500 coins and a price of 300, the purchase goes through and leaves
			// 200. With 250 coins, a shortage toast is shown and nothing is stored. The in-memory
			// isPurchased flag is set as well, and ShowBoxWithKindOf is re-run so the price row
			// disappears.
			if(_countOfCoinWhichUserHave >= box.price){
				cp_soundEffect.EatCoin();
				SpendCoin(box.price);
				FileManager.BoxBuyWithKindOf(box.kindOf);
				box.isPurchased = true;
				
				if(share.isKorean){
					ShowToastMessage("박스를 구매하셨네요~ 더좋은박스를 향하여 고고!!",2.0f);
				}else{
					ShowToastMessage("Purchase completed",2.0f);
				}
				
				ShowBoxWithKindOf(box.kindOf);
			}else{
				if(share.isKorean){
					ShowToastMessage("금화가 부족합니다",2.0f);
					Debug.Log("금화가 부족합니다");
				}else{
					ShowToastMessage("Short of coins",2.0f);
				}
			}
		}
	}
	public void PushedBuyCharacter(){
		if(share.isSoundEnable)
			cp_soundEffect.ButtonClick1();
		
		if(selectedCharacterType == GlobalHeader.CharacterType.TwoHandAttack){
			int _countOfCoinWhichUserHave = FileManager.readCoinCount();
			// After a purchase, ShowTwoHandCharacter is called again so it re-reads the stored
			// flag and hides the price row.
			if(_countOfCoinWhichUserHave >= PRICE_TWOHAND_CHARACTER){
				cp_soundEffect.EatCoin();
				SpendCoin(PRICE_TWOHAND_CHARACTER);
				FileManager.CharacterBuyWithKindOf(selectedCharacterType);
				
				ShowTwoHandCharacter();
				
				if(share.isKorean){
					ShowToastMessage("양손 공격타입구매! 현명한 선택이십니다!! 우하핫핫!!",2.0f);
				}else{
					ShowToastMessage("Purchase completed",2.0f);
				}
				
			}else{
				if(share.isKorean){
					ShowToastMessage("금화가 부족합니다",2.0f);
					Debug.Log("금화가 부족합니다");	
				}else{
					ShowToastMessage("Short of coins",2.0f);
				}
			}
		}
	} 
	
	#region - 캐쉬숍에 있는 딜리게이트 메서드
	/// <summary>
	/// Called by the cash shop when it closes; it re-enables the screen's buttons.
	/// </summary>
	public void delegateCashShop_PushedCloseButton(CashShop _cp_cashShop){
		SetEnableButtons(true);
	}
	#endregion
}
