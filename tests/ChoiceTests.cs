/*
 * Exercises the choice scene, where the player browses, buys and picks a box and an attack type
 * before play. Choice writes a coin count into the fresh save, loads the scene and waits half a
 * second for the manager to build its selection; Shown reads the Box on the selected object.
 * Purchases are checked in FileManager's coins and ownership flags and on screen through the price
 * modules and the toast label.
 */
using UnityEngine;
using Xunit;

public class ChoiceTests
{
	static ChoiceSceneManager Choice(int coins)
	{
		Play.Fresh();
		FileManager.writeCoinCount(coins);
		Engine.LoadScene("ChoiceScene");
		Play.Do("wait 0.5");
		return Play.Find("ChoiceSceneManager").GetComponent<ChoiceSceneManager>();
	}

	static Box Shown(ChoiceSceneManager m) { return m.selectedBox.GetComponent<Box>(); }

	[Fact]
	public void BrowseBoxes()
	{
		ChoiceSceneManager m = Choice(0);
		// The starting small box shows no price module.
		Assert.Equal(GlobalHeader.BoxKindOf.BaseBoxSmall, Shown(m).kindOf);
		Assert.Null(Play.Find("BoxPriceModule"));
		// Pressing right on the first box leaves it selected, so browsing does not wrap at that
		// end.
		Play.Do("click BoxRightButton");
		Assert.Equal(GlobalHeader.BoxKindOf.BaseBoxSmall, Shown(m).kindOf);
		// Pressing left selects BaseBoxMiddle. The labels show its defence and price, it sits at
		// (480, 400, 0), and each character preview holds exactly one box, the middle box on the
		// one-hand preview.
		Play.Do("click BoxLeftButton", "wait 0.5");
		Box box = Shown(m);
		Assert.Equal(GlobalHeader.BoxKindOf.BaseBoxMiddle, box.kindOf);
		Assert.Equal("DEFENCE : " + box.levelOfDefense, Play.Label("DefenceLabel"));
		Assert.Equal("X " + box.price, Play.Label("PriceBoxLabel"));
		Assert.Equal(new Vector3(480, 400, 0), m.selectedBox.transform.position);
		Assert.Equal("BoxBaseMiddle(Clone)", m.oneHadnCharacterObj.transform.FindChild("BoxAnchor").GetChild(0).name);
		Assert.Equal(1, m.twoHandCharacterObj.transform.FindChild("BoxAnchor").GetChildCount());
		// Twenty more presses of left end on Scream without errors.
		for (int i = 0; i < 20; i++) Play.Do("click BoxLeftButton");
		Assert.Equal(GlobalHeader.BoxKindOf.Scream, Shown(m).kindOf);
		Play.NoErrors();
	}

	[Fact]
	public void BrowseAttackTypes()
	{
		ChoiceSceneManager m = Choice(0);
		// The two-hand type is priced at 3000; going back right to the one-hand type shows no
		// price module.
		Play.Do("click CharacterLeftButton");
		Assert.Equal(GlobalHeader.CharacterType.TwoHandAttack, m.selectedCharacterType);
		Assert.Equal("X 3000", Play.Label("PriceCharacterLabel"));
		Play.Do("click CharacterRightButton");
		Assert.Equal(GlobalHeader.CharacterType.OneHandAttack, m.selectedCharacterType);
		Assert.Null(Play.Find("CharacterPriceModule"));
	}

	[Fact]
	public void BuyABox()
	{
		ChoiceSceneManager m = Choice(150);
		// Buying the middle box with 150 coins leaves 50, so it costs 100 here, and its price
		// module is removed afterwards.
		Play.Do("click BoxLeftButton", "click BuyBoxButton");
		Assert.Equal(50, FileManager.readCoinCount());
		Assert.True(FileManager.ReadBoxBuyWithKindOf(GlobalHeader.BoxKindOf.BaseBoxMiddle));
		Assert.Equal("X 50", Play.Label("HaveCoinLabel"));
		Assert.Equal("Purchase completed", Play.Label("ToastMessageLabel"));
		Assert.Null(Play.Find("BoxPriceModule"));
		// After the 3 s toast, the next box to the left cannot be bought with 50 coins: the coins
		// stay at 50 and "Short of coins" shows. The label is gone after another 3 s.
		Play.Do("wait 3", "click BoxLeftButton", "click BuyBoxButton");
		Assert.Equal(50, FileManager.readCoinCount());
		Assert.Equal("Short of coins", Play.Label("ToastMessageLabel"));
		Play.Do("wait 3");
		Assert.Null(Play.Find("ToastMessageLabel"));
	}

	[Fact]
	public void BuyTheTwoHandType()
	{
		Choice(2999);
		Play.Do("click CharacterLeftButton", "click BuyCharacterButton");
		Assert.Equal("Short of coins", Play.Label("ToastMessageLabel"));
		// 2999 coins is one short. Writing 3000 straight to the save and clicking again buys the
		// type and leaves 0, so the purchase reads the saved count at click time.
		FileManager.writeCoinCount(3000);
		Play.Do("click BuyCharacterButton");
		Assert.Equal(0, FileManager.readCoinCount());
		Assert.True(FileManager.ReadCharacterBuyWithKindOf(GlobalHeader.CharacterType.TwoHandAttack));
		Assert.Null(Play.Find("CharacterPriceModule"));
	}

	[Fact]
	public void PlayOnlyWithOwnedBoxAndType()
	{
		Choice(0);
		// With an unowned box and type, Play stays in the choice scene and two toasts show. Once
		// both are marked bought, Play loads GameScene1 and the shared object carries both
		// choices.
		Play.Do("click BoxLeftButton", "click CharacterLeftButton", "click PlayButton");
		Assert.Equal("ChoiceScene", Engine.SceneName);
		Assert.Equal(2, Play.Objects<ToastMessage>());
		FileManager.CharacterBuyWithKindOf(GlobalHeader.CharacterType.TwoHandAttack);
		FileManager.BoxBuyWithKindOf(GlobalHeader.BoxKindOf.BaseBoxMiddle);
		Play.Do("click PlayButton", "wait 0.5");
		Assert.Equal("GameScene1", Engine.SceneName);
		Assert.Equal(GlobalHeader.BoxKindOf.BaseBoxMiddle, MyShared.shared().boxKindOf);
		Assert.Equal(GlobalHeader.CharacterType.TwoHandAttack, MyShared.shared().characterType);
	}

	[Fact]
	public void CashShopAnswersUnpaidAndGivesTheButtonsBack()
	{
		Choice(10);
		Play.Do("click ShopButton");
		// An open shop disables the Play button's collider.
		Assert.False(Play.Find("PlayButton").collider.enabled);
		// Label numbers start at 1 and set indexes at 0, so CashPriceLabel1 shows set 0's price
		// followed by "$" and CashCountLabel6 shows set 5's count.
		Assert.Equal(InfoTable.GetCashItemPriceWithSetNumber_IsStartIndex_0(0) + "$", Play.Label("CashPriceLabel1"));
		Assert.Equal(" X " + InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(5), Play.Label("CashCountLabel6"));
		Play.Do("click CashButton3");
		// An unpaid purchase is logged as a failure ending in ".coinset3", and the coins stay at
		// 10.
		Assert.Contains(Engine.Log, l => l.StartsWith("purchaseFailedEvent: unpaid: ") && l.EndsWith(".coinset3"));
		Assert.Equal(10, FileManager.readCoinCount());
		// The next purchase succeeds and adds set index 1's count; closing then stops billing and
		// gives the Play button back.
		IABAndroid.SucceedNextPurchaseForTest();
		Play.Do("click CashButton2");
		Assert.Equal(10 + InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(1), FileManager.readCoinCount());
		Play.Do("click CashCloseButton");
		Assert.True(Play.Logged("[billing] stopBillingService"));
		Assert.Null(Play.Find("CashShop(Clone)"));
		Assert.True(Play.Find("PlayButton").collider.enabled);
		// A PurchaseCompleted message sent to MySharedbject with PRODUCT_ID_SET1 adds set index
		// 0's count even after the shop has closed.
		Play.Do("send MySharedbject PurchaseCompleted " + GlobalHeader.PRODUCT_ID_SET1);
		Assert.Equal(10 + InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(1) + InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(0), FileManager.readCoinCount());
	}

	[Fact]
	public void BackGoesToTitleWithoutTheMusic()
	{
		Play.Fresh("TitleScene");
		Play.Do("wait 3", "click StartButton", "click BackButton", "wait 0.5");
		Assert.Equal("TitleScene", Engine.SceneName);
		// Returning to the title leaves exactly one music object, not two.
		Assert.Single(System.Array.FindAll(Engine.AllObjects(), o => o.name == "BackgroundMusic_UntilChoiceScene"));
	}

	[Fact]
	public void KoreanCashShopShowsWonPrices()
	{
		// The Korean locale is expected to show won prices. LANG is cleared in finally so later
		// tests run without it.
		System.Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
		try
		{
			Choice(0);
			Play.Do("click ShopButton");
			Assert.Equal("1000", Play.Label("CashPriceLabel1"));
			Assert.NotNull(Play.Find("PriceWonSprite"));
		}
		finally { System.Environment.SetEnvironmentVariable("LANG", null); }
	}
}
