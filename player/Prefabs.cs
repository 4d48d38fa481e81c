// Unity's part for the game's prefabs: each path that Resources.Load asks for is built in code as a template.
using UnityEngine;

public static partial class Prefabs
{
	public static void Register()
	{
		Engine.RegisterPrefab("Prefabs/PopupWindow/PopupWindow", PopupWindow);
		Engine.RegisterPrefab("Prefabs/ToastMessage/ToastMessage", ToastMessage);
		Engine.RegisterPrefab("Prefabs/CashShop/CashShop", CashShop);
		RegisterBoxes();
		RegisterGame();
		RegisterWaves();
		RegisterBosses();
		RegisterShop();
	}
}
