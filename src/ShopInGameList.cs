/*
 * Each in-game shop row looks up its own price, shows it as "X" plus the amount, and wires its
 * button to send pushedItemListButton to the object tagged SHOP_INGAME_MANAGER.
 */
using UnityEngine;

public class ShopInGameList : MonoBehaviour {
	
	public GlobalHeader.ItemShopInGameKindOf kindOf;
	public int price;
	
	public UILabel priceLabel;
	
	
	// Use this for initialization
	void Start () {
		this.price = InfoTable.GetItemPriceShopInGame(this.kindOf);
		
		this.priceLabel.text = "X" + this.price;
		
		GameObject shopInGameManager = GameObject.FindWithTag("SHOP_INGAME_MANAGER");	
		UIButtonMessage buttonMsg = this.GetComponent<UIButtonMessage>();
		buttonMsg.target = shopInGameManager ;
		buttonMsg.functionName = "pushedItemListButton"; 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
