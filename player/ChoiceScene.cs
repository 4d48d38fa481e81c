// Unity's part for ChoiceScene (and the box, toast and cash shop prefabs).
using UnityEngine;

public static partial class Scenes
{
	static void ChoiceScene()
	{
		GameObject root = Build.GO("ChoiceSceneManager");
		root.tag = "CHOICESCENE_MANAGER";
		ChoiceSceneManager m = Build.Add<ChoiceSceneManager>(root);
		// There is one box for each BoxKindOf value below LastIndex, and index i holds kind i.
		m.boxes = new GameObject[(int)GlobalHeader.BoxKindOf.LastIndex];
		for (int i = 0; i < m.boxes.Length; i++)
		{
			// Every box starts at 1200, 400, the same spot as PosOfRight, and is named Box_
			// followed by its kind's enum name.
			Box box = Build.Add<Box>("Box_" + (GlobalHeader.BoxKindOf)i, null, 1200, 400);
			box.kindOf = (GlobalHeader.BoxKindOf)i;
			m.boxes[i] = box.gameObject;
		}
		// Boxes move between points at y 400 and characters between points at y 200, each at x
		// -240, 480 or 1200.
		m.posOfLeft = Build.GO("PosOfLeft", null, -240, 400).transform;
		m.posOfCenter = Build.GO("PosOfCenter", null, 480, 400).transform;
		m.posOfRight = Build.GO("PosOfRight", null, 1200, 400).transform;
		m.posOfLeftOfCharacter = Build.GO("PosOfLeftOfCharacter", null, -240, 200).transform;
		m.posOfCenterOfCharacter = Build.GO("PosOfCenterOfCharacter", null, 480, 200).transform;
		m.posOfRightOfCharacter = Build.GO("PosOfRightOfCharacter", null, 1200, 200).transform;
		m.speedLabel = Build.Label("SpeedLabel", root);
		m.defenceLabel = Build.Label("DefenceLabel", root);
		m.energyLabel = Build.Label("EnergyLabel", root);
		m.haveCoinLabel = Build.Label("HaveCoinLabel", root);
		m.boxPriceModuleObj = Build.GO("BoxPriceModule", root);
		// The label and the buy button hang under the price module, so hiding the module hides
		// both; the character module below works the same way.
		m.priceBoxLabel = Build.Label("PriceBoxLabel", m.boxPriceModuleObj);
		Build.Button("BuyBoxButton", m.boxPriceModuleObj, root, "PushedBuyBox", 600, 450);
		m.characterPriceModuleObj = Build.GO("CharacterPriceModule", root);
		m.priceCharacterLabel = Build.Label("PriceCharacterLabel", m.characterPriceModuleObj);
		Build.Button("BuyCharacterButton", m.characterPriceModuleObj, root, "PushedBuyCharacter", 600, 150);
		// These function names are the manager methods that UIButtonMessage calls, so they must
		// match those methods character for character.
		Build.Button("BackButton", root, root, "PushedBack", 60, 600);
		Build.Button("PlayButton", root, root, "PushedPlay", 880, 60);
		Build.Button("ShopButton", root, root, "PushedShop", 880, 600);
		Build.Button("BoxLeftButton", root, root, "PushedLeftBoxButton", 300, 400);
		Build.Button("BoxRightButton", root, root, "PushedBoxRightButton", 660, 400);
		Build.Button("CharacterLeftButton", root, root, "PushedLeftCharacterButton", 300, 200);
		Build.Button("CharacterRightButton", root, root, "PushedCharacterRighttButton", 660, 200);
		// Both characters start at 1200, 200, which matches PosOfRightOfCharacter.
		m.oneHadnCharacterObj = ChoiceCharacter("OneHandCharacter");
		m.twoHandCharacterObj = ChoiceCharacter("TwoHandCharacter");
		m.cp_soundEffect = Build.EffectSounds("SoundManagerForEffect");
		m.panelOfCashShop = Build.Add<UIPanel>("PanelCashShop");
		Build.GO("PanelToastMessage");
	}

	// A character on the choice screen wears its box under BoxAnchor.
	static GameObject ChoiceCharacter(string name)
	{
		// Builds the character, a BoxAnchor 40 above it and an empty Box under the anchor.
		GameObject character = Build.GO(name, null, 1200, 200);
		GameObject anchor = Build.GO("BoxAnchor", character, 0, 40);
		Build.GO("Box", anchor);
		return character;
	}
}

public static partial class Prefabs
{
	/// <summary>
	/// Index i of this list becomes BoxKindOf i, so the order must follow the enum: index 2,
	/// BaseBig, gives kind 2 at the path Prefabs/Boxes/BoxBaseBig.
	/// </summary>
	static readonly string[] boxNames = { "BaseSmall", "BaseMiddle", "BaseBig", "BlueA", "PinkHeart", "Skul", "YellowRibbon", "Zbra", "Cat", "Metal", "Angel", "IceMountain", "Drum", "BlackCircle", "Millitery", "Scream" };

	static void RegisterBoxes()
	{
		for (int i = 0; i < boxNames.Length; i++)
		{
			// kind and name are made inside the loop body because the closures would otherwise
			// share the loop variable i, which ends equal to boxNames.Length.
			GlobalHeader.BoxKindOf kind = (GlobalHeader.BoxKindOf)i;
			string name = "Box" + boxNames[i];
			Engine.RegisterPrefab("Prefabs/Boxes/" + name, () =>
			{
				Box box = Build.Add<Box>(name);
				box.kindOf = kind;
				return box.gameObject;
			});
		}
	}

	static GameObject ToastMessage()
	{
		GameObject root = Build.GO("ToastMessage");
		ToastMessage toast = Build.Add<ToastMessage>(root);
		toast.messageLabel = Build.Label("ToastMessageLabel", root);
		toast.background = Build.Add<UISprite>("ToastBackground", root);
		return root;
	}

	static GameObject CashShop()
	{
		GameObject root = Build.GO("CashShop");
		CashShop shop = Build.Add<CashShop>(root);
		UILabel[] prices = new UILabel[6], counts = new UILabel[6];
		for (int i = 0; i < 6; i++)
		{
			// The six buttons are 150 apart: x = 100 + i * 150 gives 100 up to 850, and the
			// buttons send pushedButton1 to pushedButton6 to the shop root.
			GameObject button = Build.Button("CashButton" + (i + 1), root, root, "pushedButton" + (i + 1), 100 + i * 150, 300);
			// The price and count labels are children of their button; the arrays hold them only
			// until the numbered fields are set.
			prices[i] = Build.Label("CashPriceLabel" + (i + 1), button);
			counts[i] = Build.Label("CashCountLabel" + (i + 1), button);
		}
		shop.priceLabel1 = prices[0]; shop.priceLabel2 = prices[1]; shop.priceLabel3 = prices[2];
		shop.priceLabel4 = prices[3]; shop.priceLabel5 = prices[4]; shop.priceLabel6 = prices[5];
		shop.countLabel1 = counts[0]; shop.countLabel2 = counts[1]; shop.countLabel3 = counts[2];
		shop.countLabel4 = counts[3]; shop.countLabel5 = counts[4]; shop.countLabel6 = counts[5];
		shop.priceWonSpriteObj = Build.GO("PriceWonSprite", root);
		shop.priceWonSpriteObj.SetActive(false);
		Build.Button("CashCloseButton", root, root, "pushedCloseButton", 880, 560);
		return root;
	}
}
