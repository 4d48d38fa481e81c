/*
 * Runs the in-game item shop. On start it builds six rows under fixed anchor objects: slot 1 holds
 * the weapon one step above the character's current weapon, and slots 2 to 6 hold consumables.
 * Clicking a row records its kind and object, moves the pointer and sets the description.
 * pushedBuyButton then checks ownership and coins, and either passes the kind to the delegate
 * object or offers the cash shop. While the gold-purchase popup or the cash shop is open the
 * shop's colliders are off, and the popup and cash-shop callbacks turn them back on.
 */
using UnityEngine;

public class ShopInGameManager : MonoBehaviour {
	
	/// <summary>
	/// Separates the gold-purchase question, which pushedPopupWindowButton acts on, from the id 111
	/// refusal popups.
	/// </summary>
	private const int POPUP_ID_QUERY_GOLDPURCHASE = 11; // Cash상점으로 이동하는지 물어보는 팝업창
	
	public UILabel descriptionLabel;
	public GameObject pointingMan;
	
	public GameObject list1Pos;
	public GameObject list2Pos;
	public GameObject list3Pos;
	public GameObject list4Pos;
	public GameObject list5Pos;
	public GameObject list6Pos;
	
	public GlobalHeader.ItemShopInGameKindOf selectedItemListKindOf;
	/// <summary>
	/// Receives delegate_ShopInGameManager_SuccessBuyItem on a successful buy, so initWithDelegate
	/// must run before any purchase succeeds.
	/// </summary>
	public GameObject delegateObj;
	
	/// <summary>
	/// Row object from the last click; a successful buy destroys it.
	/// </summary>
	private GameObject selectedItemListBtnObj;
	
	
	public void initWithDelegate(GameObject _delegateObj) {
		this.delegateObj = _delegateObj;
	}
	
	
	// Use this for initialization
	void Start () {
		// Needs a Character in the scene; with none the cast yields null and the weapon check
		// throws.
		Character cp_character = GameObject.FindObjectOfType(typeof(Character)) as Character; 
		
		
		// Offers the weapon after the current one in the chain. If the current weapon matches no
		// branch, slot 1 gets no row.
		if(cp_character.weaponKindOf == GlobalHeader.WeaponKindOf.Hand) {
			this.CreateItemList(1, GlobalHeader.ItemShopInGameKindOf.CutterKnife);
		}
		else if(cp_character.weaponKindOf == GlobalHeader.WeaponKindOf.CutterKnife) {
			this.CreateItemList(1, GlobalHeader.ItemShopInGameKindOf.Hammer);
		}
		else if(cp_character.weaponKindOf == GlobalHeader.WeaponKindOf.Hammer) {
			this.CreateItemList(1, GlobalHeader.ItemShopInGameKindOf.Pung);
		}
		else if(cp_character.weaponKindOf == GlobalHeader.WeaponKindOf.Pung) {
			this.CreateItemList(1, GlobalHeader.ItemShopInGameKindOf.Parru);
		}
		else if(cp_character.weaponKindOf == GlobalHeader.WeaponKindOf.Paru) {
			this.CreateItemList(1, GlobalHeader.ItemShopInGameKindOf.GoldBat);
		}
		else if(cp_character.weaponKindOf == GlobalHeader.WeaponKindOf.GoldBat) {
			this.CreateItemList(1, GlobalHeader.ItemShopInGameKindOf.Chicken);
		}
		
		this.CreateItemList(2, GlobalHeader.ItemShopInGameKindOf.EnergyPortion);
		this.CreateItemList(3, GlobalHeader.ItemShopInGameKindOf.SpeedPortion);
		this.CreateItemList(4, GlobalHeader.ItemShopInGameKindOf.Bomb);
		this.CreateItemList(5, GlobalHeader.ItemShopInGameKindOf.EnergyShield);
		this.CreateItemList(6, GlobalHeader.ItemShopInGameKindOf.SpikeShoes);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Colliders are looked up on each call, so the switch covers whatever active child colliders
	/// exist at that moment, including rows added since Start.
	/// </summary>
	public void SetEnableButtons(bool _check) {
		if(_check == true) {
			Collider[] btns = this.gameObject.GetComponentsInChildren<Collider>();
			
			foreach(Collider cp_collider in btns) {
				cp_collider.enabled = true;
			}
		}
		else {
			Collider[] btns = this.gameObject.GetComponentsInChildren<Collider>();
			
			foreach(Collider cp_collider in btns) {
				cp_collider.enabled = false;
			}
		}
	}
		
	
	/// <summary>
	/// Maps the item kind to a prefab path and the slot index to an anchor. Then it instantiates
	/// the row under that anchor.
	/// </summary>
	public void CreateItemList(int _index, GlobalHeader.ItemShopInGameKindOf _kindOf) {
		// 생성할 항목 리소스주소 얻기
		string itemListPath = string.Empty;
		
		
		if(_kindOf == GlobalHeader.ItemShopInGameKindOf.Bomb) {
			itemListPath = "Prefabs/ShopInGame/ItemListBomb";
		}
		else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.CutterKnife) {
			itemListPath = "Prefabs/ShopInGame/ItemListCutterKnife";
		}
		else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.EnergyPortion) {
			itemListPath = "Prefabs/ShopInGame/ItemListEnergyPortion";
		}
		else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.EnergyShield) {
			itemListPath = "Prefabs/ShopInGame/ItemListEnergyShield";
		}
		else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.Chicken) {
			itemListPath = "Prefabs/ShopInGame/ItemListChicken";
		}
		else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.GoldBat) {
			itemListPath = "Prefabs/ShopInGame/ItemListGoldBat";
		}
		else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.Hammer) {
			itemListPath = "Prefabs/ShopInGame/ItemListHammer";
		}
		else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.Parru) {
			itemListPath = "Prefabs/ShopInGame/ItemListParu";
		}
		else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.Pung) {
			itemListPath = "Prefabs/ShopInGame/ItemListPung";
		}
		else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.SpeedPortion) {
			itemListPath = "Prefabs/ShopInGame/ItemListSpeedPortion";
		}
		else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.SpikeShoes) {
			itemListPath = "Prefabs/ShopInGame/ItemListSpikeShoes";
		}
		
		
		// 항목 위치 생성 할 곳 포인트
		GameObject posAt = null;
		
		// An index outside 1 to 6 leaves posAt null, so the parenting below throws.
		if(_index == 1) {
			posAt = this.list1Pos;
		}
		else if(_index == 2) {
			posAt = this.list2Pos;
		}
		else if(_index == 3) {
			posAt = this.list3Pos;
		}
		else if(_index == 4) {
			posAt = this.list4Pos;
		}
		else if(_index == 5) {
			posAt = this.list5Pos;
		}
		else if(_index == 6) {
			posAt = this.list6Pos;
		}
		
		
		// 아이템 항목 생성 -------------------------------
		GameObject itemList = Object.Instantiate(Resources.Load(itemListPath)) as GameObject;
		// Parenting comes first so the scale and position that follow are local to the anchor: the
		// row sits at the anchor's origin, offset -1 on z.
		itemList.transform.parent = posAt.transform;
		itemList.transform.localScale = new Vector3(1.3f, 1.6f, 1.3f);
		itemList.transform.localPosition = new Vector3(0, 0, -1);
	}
	
	
	/// <summary>
	/// Plays the click, resumes the game through the object named GameManager, then destroys the
	/// whole shop UI.
	/// </summary>
	public void pushedCloseButton() {
		GameManager cp_gameManager = GameManager.GetGameManager_cp();
		cp_gameManager.cp_soundManagerEffect.ButtonClick1();
		
		GameObject gameManager = GameObject.Find("GameManager");
		gameManager.SendMessage("gameResume");
		
		Destroy(this.gameObject);  // 상점 UI을 꺼줌 	
	}
	
	
	/// <summary>
	/// Checks run in order: a held bomb, full energy or equipped spike shoes each show an OK popup
	/// and stop the buy. Only after that are coins compared with the price.
	/// </summary>
	public void pushedBuyButton() {
		// 구매 버튼을 누렀을때호출
		GameObject gameManager = GameObject.Find("GameManager");
		GameManager cp_gameManager = gameManager.GetComponent<GameManager>();
		
		 // 효과음 출력 
		cp_gameManager.cp_soundManagerEffect.ButtonClick1();
		
		
		// 폭탄 아이템을 구입하고자 함
		if(this.selectedItemListKindOf == GlobalHeader.ItemShopInGameKindOf.Bomb) {
			// These refusal popups pass no delegate object and leave the shop's colliders on.
			if(cp_gameManager.countOfBomb >= 1) {
				// 다른 팝업창 생성
				InterfaceGUI.ShowPopupWindow("You already have BOMB ITEM", 
					111, 
					PopupWindow.PopupStyle.OKBtn,
					null);
				return;
			}
		}
		
		if(this.selectedItemListKindOf == GlobalHeader.ItemShopInGameKindOf.EnergyPortion) {
			if(cp_gameManager.cp_character.GetIsEnergyFull() == true) {
				// 다른 팝업창 생성
				InterfaceGUI.ShowPopupWindow("Your energy already full", 
					111, 
					PopupWindow.PopupStyle.OKBtn,
					null);
				return;
			}
		}
		
		if(this.selectedItemListKindOf == GlobalHeader.ItemShopInGameKindOf.SpikeShoes) {
			if(cp_gameManager.cp_character.isEquipSpikeShoes == true) {
				// 다른 팝업창 생성
				InterfaceGUI.ShowPopupWindow("You already have it", 
					111, 
					PopupWindow.PopupStyle.OKBtn,
					null);
				return;
			}
		}
		
		
		
		// 보유골드 및 가격 확인가져옴
		int nowCoinsCount = cp_gameManager.countOfHaveCoins;
		// The price is read again from InfoTable rather than from the row's stored price field.
		int priceOfItem = InfoTable.GetItemPriceShopInGame(this.selectedItemListKindOf);
		
		// 소유골드량이 상품의 가격보다 작으면
		if(nowCoinsCount < priceOfItem) {
			// Example: 50 coins against an 80-coin item lands here. With 120 coins the else branch
			// runs instead, and no coins are deducted in this method.
			this.SetEnableButtons(false);
			// 다른 팝업창 생성
			InterfaceGUI.ShowPopupWindow("Will you purchase gold?", 
				POPUP_ID_QUERY_GOLDPURCHASE, 
				PopupWindow.PopupStyle.YesAndNoBtn,
				this.gameObject); // 델리게이트 선언
		}
		else {
			// 소유골드양이 상품의 가격보다 많으면 
			this.delegateObj.SendMessage("delegate_ShopInGameManager_SuccessBuyItem", this.selectedItemListKindOf);
			
			// After a purchase the row is destroyed and the selection cleared, so each row can be
			// bought once per shop opening.
			Destroy(this.selectedItemListBtnObj);
			// Clearing the kind to None means a second press without a new selection runs the
			// checks against None.
			this.selectedItemListKindOf = GlobalHeader.ItemShopInGameKindOf.None;
		}		
	}
	
	
	/// <summary>
	/// Colliders stay off until the cash shop reports its close through
	/// delegateCashShop_PushedCloseButton.
	/// </summary>
	public void pushedGoldShopButton() {
		GameManager cp_gameManager = GameManager.GetGameManager_cp();
		cp_gameManager.cp_soundManagerEffect.ButtonClick1();
		
		this.SetEnableButtons(false);
		InterfaceGUI.ShowCashShop(this.gameObject);
	}
	
	
	/// <summary>
	/// Called by each ShopInGameList row's UIButtonMessage, which passes the row object.
	/// </summary>
	public void pushedItemListButton(GameObject _itemListBtn) {
		GameManager cp_gameManager = GameManager.GetGameManager_cp();
		
		// 효과음
		cp_gameManager.cp_soundManagerEffect.ButtonClick1();
		
		// 항목 종류 정보를 얻어옴  
		ShopInGameList cp_shopInGameList = _itemListBtn.GetComponent<ShopInGameList>();
		// Stored here and read by pushedBuyButton, so a row must be clicked before Buy means
		// anything.
		this.selectedItemListKindOf = cp_shopInGameList.kindOf;
		
		// 버튼 등록 
		this.selectedItemListBtnObj = _itemListBtn;

		// 손가락 포인터 위치를 변경함
		Transform buttonParent = _itemListBtn.transform.parent;
		// The pointer moves beside the row's anchor and keeps its own z. For an anchor at (1.0,
		// 0.5) it goes to (1.16, 0.5).
		this.pointingMan.transform.position = new Vector3(buttonParent.position.x + 0.16f, 
			buttonParent.position.y, 
			this.pointingMan.transform.position.z);
		
		// 설명글 변경
		MyShared share = MyShared.shared();
		
		// Text depends on the kind and on share.isKorean. A kind with no branch here keeps the
		// previous description.
		if(cp_shopInGameList.kindOf == GlobalHeader.ItemShopInGameKindOf.CutterKnife) {
			if(share.isKorean == true) {
				this.descriptionLabel.text = "빈티나는 커터칼";
			}
			else {
				this.descriptionLabel.text = "Boxcutter ";
			}
		}
		else if(cp_shopInGameList.kindOf == GlobalHeader.ItemShopInGameKindOf.Hammer) {
			if(share.isKorean == true) {
				this.descriptionLabel.text = "망치";
			}
			else {
				this.descriptionLabel.text = "Hammer ";
			}
		}
		else if(cp_shopInGameList.kindOf == GlobalHeader.ItemShopInGameKindOf.Pung) {
			if(share.isKorean == true) {
				this.descriptionLabel.text = "냄새나~ 뚫어뻥";
			}
			else {
				this.descriptionLabel.text = "Plunger ";
			}
		}
		else if(cp_shopInGameList.kindOf == GlobalHeader.ItemShopInGameKindOf.Parru) {
			if(share.isKorean == true) {
				this.descriptionLabel.text = "빠루";
			}
			else {
				this.descriptionLabel.text = "Crowbar ";
			}
		}
		else if(cp_shopInGameList.kindOf == GlobalHeader.ItemShopInGameKindOf.GoldBat) {
			if(share.isKorean == true) {
				this.descriptionLabel.text = "부자되세요~ 황금방망이";
			}
			else {
				this.descriptionLabel.text = "Gold Bat ";
			}
		}
		else if(cp_shopInGameList.kindOf == GlobalHeader.ItemShopInGameKindOf.EnergyPortion) {
			if(share.isKorean == true) {
				this.descriptionLabel.text = "에너지 포션 ";
			}
			else {
				this.descriptionLabel.text = "Energy Portion~ ";
			}
		}
		else if(cp_shopInGameList.kindOf == GlobalHeader.ItemShopInGameKindOf.SpeedPortion) {
			if(share.isKorean == true) {
				this.descriptionLabel.text = "스피드 증가 포션 ";
			}
			else {
				this.descriptionLabel.text = "Speed Up Portion~";
			}
		}
		else if(cp_shopInGameList.kindOf == GlobalHeader.ItemShopInGameKindOf.Bomb) {
			if(share.isKorean == true) {
				this.descriptionLabel.text = "번개 폭탄 ";
			}
			else {
				this.descriptionLabel.text = "Lightning Bomb";
			}
		}
		else if(cp_shopInGameList.kindOf == GlobalHeader.ItemShopInGameKindOf.EnergyShield) {
			if(share.isKorean == true) {
				this.descriptionLabel.text = "에너지쉴드(보호막) ";
			}
			else {
				this.descriptionLabel.text = "Energy Shield~";
			}
		}
		else if(cp_shopInGameList.kindOf == GlobalHeader.ItemShopInGameKindOf.SpikeShoes) {
			if(share.isKorean == true) {
				this.descriptionLabel.text = "밟아버려! 스파이크슈즈 ";
			}
			else {
				this.descriptionLabel.text = "Spike Shoes";
			}
		}
	}
	
	
	/// <summary>
	/// Any popup answer first turns the colliders back on. Only Yes to the gold-purchase question
	/// turns them off again and opens the cash shop.
	/// </summary>
	public void pushedPopupWindowButton(PopupWindow _cp_popupWindow) {
		this.SetEnableButtons(true);
		
		int popupId = _cp_popupWindow.id;
		PopupWindow.ResultPushedBtn resultPushedBtn = _cp_popupWindow.resultPushedBtn;
		
		if(popupId == ShopInGameManager.POPUP_ID_QUERY_GOLDPURCHASE) {
			if(resultPushedBtn == PopupWindow.ResultPushedBtn.Yes) {
				this.SetEnableButtons(false);
				InterfaceGUI.ShowCashShop(this.gameObject);
			}
		}
	}
	
	
	/// <summary>
	/// The cash shop's close turns the shop's colliders back on, ending the disable started when it
	/// opened.
	/// </summary>
	public void delegateCashShop_PushedCloseButton(CashShop _cp_cashShop) {
		this.SetEnableButtons(true);
	}
}
