/*
 * Drives the in-game shop through the forest game scene and checks its rows, prices, purchases,
 * refusals, cash-shop popup and closing. OpenShop starts each test from a fresh state with a
 * chosen coin count and weapon. It walks the character right until an object tagged
 * SHOP_INGAME_MANAGER appears, then returns the game manager. Row reads what a numbered shop slot
 * holds. The shop keeps time scale at 0 while open, so timed effects such as the speed potion are
 * only checked after ShopCloseButton has restored it to 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// The right-arrow key walks the character into the shop man. The loop then polls in 0.1 s
	/// steps, giving up after 40 steps (4 s) if no object carries the SHOP_INGAME_MANAGER tag. The
	/// extra wait afterwards lets the shop fill its slots before the caller looks at them.
	/// </summary>
	static GameManager OpenShop(int coins, GlobalHeader.WeaponKindOf weapon = GlobalHeader.WeaponKindOf.Hand)
	{
		Play.Fresh();
		FileManager.writeCoinCount(coins);
		MyShared.shared().stageKindOf = GlobalHeader.StageKindOf.Forest;
		MyShared.shared().weaponKindOf = weapon;
		Engine.LoadScene("GameScene1");
		Play.Do("wait 3.6");
		Play.Quiet();
		Play.Do("key RightArrow");
		for (int i = 0; i < 40 && GameObject.FindWithTag("SHOP_INGAME_MANAGER") == null; i++) Play.Do("wait 0.1");
		Play.Do("wait 0.1");
		return GameManager.GetGameManager_cp();
	}

	/// <summary>
	/// An empty slot gives null, which is how slot 1 shows that nothing is offered. Otherwise the
	/// result is the first child's name, "(Clone)" suffix included.
	/// </summary>
	static string Row(int slot) { Transform s = Play.Find("ShopSlot" + slot).transform; return s.childCount == 0 ? null : s.GetChild(0).name; }

	[Fact]
	public void ShopOpensOnTheShopMan()
	{
		OpenShop(0);
		Assert.Equal(0, Time.timeScale);
		Assert.Null(Play.Find("ShopMan"));
		Assert.Equal("ItemListCutterKnife(Clone)", Row(1));
		// Slots 2 to 6 must hold these items in this order. Stripping the "ItemList" prefix and
		// "(Clone)" suffix leaves the bare item name, for example "ItemListBomb(Clone)" becomes
		// "Bomb".
		Assert.Equal(new[] { "EnergyPortion", "SpeedPortion", "Bomb", "EnergyShield", "SpikeShoes" }, Enumerable.Range(2, 5).Select(i => Row(i).Replace("ItemList", "").Replace("(Clone)", "")));
		// The price label has no space after the X, unlike the coin label checked with "X " in
		// BuyingSpendsAndTakesEffect.
		Assert.Equal("X" + InfoTable.GetItemPriceShopInGame(GlobalHeader.ItemShopInGameKindOf.Bomb), Play.Label("ItemListBombPrice"));
		Play.NoErrors();
	}

	[Fact]
	public void SlotOneOffersTheNextWeapon()
	{
		// Slot 1 depends on the weapon carried: Hand gives CutterKnife, Paru gives GoldBat, and
		// Chicken leaves the slot empty.
		OpenShop(0, GlobalHeader.WeaponKindOf.Paru);
		Assert.Equal("ItemListGoldBat(Clone)", Row(1));
		OpenShop(0, GlobalHeader.WeaponKindOf.Chicken);
		Assert.Null(Row(1));
	}

	[Fact]
	public void ChoosingARowDescribesItAndPointsAtIt()
	{
		OpenShop(0);
		Play.Do("click ItemListBomb");
		Assert.Equal("Lightning Bomb", Play.Label("ShopDescriptionLabel"));
		// The pointer stands 0.16 to the right of the chosen slot; the last argument compares to 3
		// decimal places.
		Assert.Equal(Play.Find("ShopSlot4").transform.position.x + 0.16f, Play.Find("PointingMan").transform.position.x, 3);
	}

	[Fact]
	public void BuyingSpendsAndTakesEffect()
	{
		GameManager gm = OpenShop(5000);
		Character c = gm.cp_character;
		// The label is checked against the manager's own count, while the stored count is checked
		// against the 5000 written at setup.
		int had = gm.countOfHaveCoins, spent = 0;
		foreach (var buy in new[] { ("CutterKnife", GlobalHeader.ItemShopInGameKindOf.CutterKnife), ("SpeedPortion", GlobalHeader.ItemShopInGameKindOf.SpeedPortion),
			("Bomb", GlobalHeader.ItemShopInGameKindOf.Bomb), ("EnergyShield", GlobalHeader.ItemShopInGameKindOf.EnergyShield), ("SpikeShoes", GlobalHeader.ItemShopInGameKindOf.SpikeShoes) })
		{
			// A second press with no new row chosen buys nothing more.
			Play.Do("click ItemList" + buy.Item1, "click ShopBuyButton", "click ShopBuyButton");
			// Each item is charged once, even though the buy button was pressed twice, and its row
			// must be gone afterwards.
			spent += InfoTable.GetItemPriceShopInGame(buy.Item2);
			Assert.Null(Play.Find("ItemList" + buy.Item1 + "(Clone)"));
		}
		Assert.Equal(5000 - spent, FileManager.readCoinCount());
		Assert.Equal("X " + (had - spent), Play.Label("CoinCountLabel"));
		Assert.Equal(GlobalHeader.WeaponKindOf.CutterKnife, c.cp_weaponRight.kindOf);
		// 160 is the walk speed without the potion; the speed potion adds 100.
		Assert.Equal(160 + 100, c.speedOfWalk);
		Assert.NotNull(Play.Find("BombButton"));
		Assert.True(c.isEnergyShieldUsing);
		Assert.NotNull(Play.Find("ShieldBar"));
		// Spike shoes put a child object under each leg's shoe anchor.
		Assert.NotNull(c.transform.FindChild("Body/LeftLegAnchor/LeftLeg/LeftShoesAnchor").GetChild(0));
		Assert.NotNull(c.transform.FindChild("Body/RightLegAnchor/RightLeg/RightShoesAnchor").GetChild(0));
		// After 59 s of running time the boost still holds (260), and two seconds later it is back
		// to 160, so the potion runs out between 59 and 61 s after closing.
		Play.Do("click ShopCloseButton", "wait 59");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(260, c.speedOfWalk);
		Play.Do("wait 2");
		Assert.Equal(160, c.speedOfWalk);
	}

	[Fact]
	public void EnergyPotionFillsAndIsRefusedWhenFull()
	{
		GameManager gm = OpenShop(5000);
		// At the start energy is full, so the potion is refused with a popup and no coins are
		// taken.
		Play.Do("click ItemListEnergyPortion", "click ShopBuyButton");
		Assert.Equal("Your energy already full", Play.Label("PopupMessage"));
		Assert.Equal(5000, FileManager.readCoinCount());
		Play.Do("click PopupOkButton");
		// Both the bar and the character are set to 100 of 500. The potion row is still chosen
		// after the popup closes, so a single buy press then fills energy to 500/500.
		gm.cp_interfaceGUI.SetEnergybar(500, 100);
		gm.cp_character.energyCurrent = 100;
		Play.Do("click ShopBuyButton");
		Assert.Equal("500/500", Play.Label("EnergyLabel"));
	}

	[Fact]
	public void SecondBombAndShoesAreRefused()
	{
		GameManager gm = OpenShop(5000);
		// Holding one bomb and already wearing spike shoes makes each purchase refused with its
		// own message, and the coin count stays at 5000.
		gm.countOfBomb = 1;
		gm.cp_character.SetSpikeShoes();
		Play.Do("click ItemListBomb", "click ShopBuyButton");
		Assert.Equal("You already have BOMB ITEM", Play.Label("PopupMessage"));
		Play.Do("click PopupOkButton", "click ItemListSpikeShoes", "click ShopBuyButton");
		Assert.Equal("You already have it", Play.Label("PopupMessage"));
		Assert.Equal(5000, FileManager.readCoinCount());
	}

	[Fact]
	public void TooFewCoinsOffersTheCashShop()
	{
		// Ten coins is less than the bomb price here, so buying opens the gold-purchase popup. The
		// buy button's collider stays disabled until the popup is answered.
		OpenShop(10);
		Play.Do("click ItemListBomb", "click ShopBuyButton");
		Assert.Equal("Will you purchase gold?", Play.Label("PopupMessage"));
		Assert.False(Play.Find("ShopBuyButton").collider.enabled);
		Play.Do("click PopupNoButton");
		Assert.True(Play.Find("ShopBuyButton").collider.enabled);
		Assert.Null(Play.Find("CashShop(Clone)"));
		// Yes opens the cash shop. Its first button's purchase fails as unpaid with a logged event
		// ending ".coinset1", and the coins stay at 10. Closing the cash shop re-enables the buy
		// button.
		Play.Do("click ShopBuyButton", "click PopupYesButton", "click CashButton1");
		Assert.Contains(Engine.Log, l => l.StartsWith("purchaseFailedEvent: unpaid: ") && l.EndsWith(".coinset1"));
		Assert.Equal(10, FileManager.readCoinCount());
		Play.Do("click CashCloseButton");
		Assert.True(Play.Find("ShopBuyButton").collider.enabled);
		Play.Do("click ShopGoldShopButton");
		Assert.NotNull(Play.Find("CashShop(Clone)"));
	}

	[Fact]
	public void CloseResumesTheGame()
	{
		GameManager gm = OpenShop(0);
		Play.Do("click ShopCloseButton");
		// Closing brings time back to 1, sets the game state to Play and removes the shop manager
		// object.
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GlobalHeader.StateOfGame.Play, MyShared.shared().stateOfGame);
		Assert.Null(GameObject.FindWithTag("SHOP_INGAME_MANAGER"));
	}

	[Fact]
	public void TheBombClearsTheField()
	{
		GameManager gm = OpenShop(5000);
		Play.Do("click ItemListBomb", "click ShopBuyButton", "click ShopCloseButton");
		// The monster is moved to x 900, and a bar obstacle and a rock bullet are added, so the
		// bomb must reach all three kinds of target. The expected kill total is every live
		// MONSTER-tagged object plus the kills already counted.
		GameObject monster = Play.MonsterBehind(gm).gameObject;
		monster.transform.position = new Vector3(900, 270, -8);
		GameObject bar = Object.Instantiate(Resources.Load("Prefabs/Obstacles/BlackBar")) as GameObject;
		GameObject rock = Object.Instantiate(Resources.Load("Prefabs/Bullets/Bullet_Rock")) as GameObject;
		int monsters = GameObject.FindGameObjectsWithTag("MONSTER").Length + gm.monsterKillCountOneGame;
		Play.Do("touch BombButton", "wait 3");
		// Assert.False on a Unity object passes once the object is destroyed.
		Assert.False(monster);
		Assert.False(bar);
		Assert.False(rock);
		// The bomb sound is expected exactly 12 times within the 3 s. The bomb button goes away
		// once the single bomb bought has been used.
		Assert.Equal(12, Engine.Log.Count(l => l.Contains("plays once bomb")));
		Assert.Null(Play.Find("BombButton"));
		Assert.Equal(monsters, gm.monsterKillCountOneGame);
	}
}
