/*
 * Shop panel that lists six coin sets from InfoTable and starts purchases through the native iOS
 * plugin or Android billing. On close it notifies GameManager and its delegate, then destroys
 * itself. Labels and billing are set up in Awake. initWithDelegate must run before the close
 * button is pressed for the delegate to be told. Buttons one to six map to table indices 0 to 5
 * and to matching store products.
 */
using UnityEngine;

using System.Runtime.InteropServices;

public class CashShop : MonoBehaviour
{
	// inspector
	public UILabel priceLabel1, priceLabel2, priceLabel3, priceLabel4, priceLabel5, priceLabel6;
	public UILabel countLabel1, countLabel2, countLabel3, countLabel4, countLabel5, countLabel6;
	public GameObject priceWonSpriteObj;

	// etc
	public GameObject delegateObj;

	/// <summary>
	/// __Internal resolves these functions from code linked into the iOS player binary.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void PurchaseProduct1 ();
	[DllImport ("__Internal")]
	private static extern void PurchaseProduct2 ();
	[DllImport ("__Internal")]
	private static extern void PurchaseProduct3 ();
	[DllImport ("__Internal")]
	private static extern void PurchaseProduct4 ();
	[DllImport ("__Internal")]
	private static extern void PurchaseProduct5 ();
	[DllImport ("__Internal")]
	private static extern void PurchaseProduct6 ();

	void Awake ()
	{
		// Indices are zero-based, so label N shows set N-1; for example, priceLabel1 shows set 0
		// with a dollar sign appended.
		priceLabel1.text = InfoTable.GetCashItemPriceWithSetNumber_IsStartIndex_0 (0) + "$";
		priceLabel2.text = InfoTable.GetCashItemPriceWithSetNumber_IsStartIndex_0 (1) + "$";
		priceLabel3.text = InfoTable.GetCashItemPriceWithSetNumber_IsStartIndex_0 (2) + "$";
		priceLabel4.text = InfoTable.GetCashItemPriceWithSetNumber_IsStartIndex_0 (3) + "$";
		priceLabel5.text = InfoTable.GetCashItemPriceWithSetNumber_IsStartIndex_0 (4) + "$";
		priceLabel6.text = InfoTable.GetCashItemPriceWithSetNumber_IsStartIndex_0 (5) + "$";

		countLabel1.text = " X " + InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0 (0);
		countLabel2.text = " X " + InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0 (1);
		countLabel3.text = " X " + InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0 (2);
		countLabel4.text = " X " + InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0 (3);
		countLabel5.text = " X " + InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0 (4);
		countLabel6.text = " X " + InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0 (5);

		// Korean players see fixed prices next to the separate currency sprite in place of the
		// table's dollar prices.
		if (MyShared.shared ().isKorean) {
			priceWonSpriteObj.SetActive (true);

			priceLabel1.text = "1000";
			priceLabel2.text = "2000";
			priceLabel3.text = "4000";
			priceLabel4.text = "5000";
			priceLabel5.text = "10000";
			priceLabel6.text = "20000";
		}

		IABAndroid.init ("YOUR_GOOGLE_PLAY_LICENSE_KEY");
	}

	// Use this for initialization
	public void initWithDelegate (GameObject _delegate)
	{
		delegateObj = _delegate;
	}

	public void pushedButton1 ()
	{
		// The Android billing call below sits outside this check, so it runs on every platform,
		// iPhone included.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PurchaseProduct1 ();
		}

		IABAndroid.purchaseProduct ("com.boxman.coinset1");
	}

	public void pushedButton2 ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PurchaseProduct2 ();
		}

		IABAndroid.purchaseProduct ("com.boxman.coinset2");
	}

	public void pushedButton3 ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PurchaseProduct3 ();
		}

		IABAndroid.purchaseProduct ("com.boxman.coinset3");
	}

	public void pushedButton4 ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PurchaseProduct4 ();
		}

		IABAndroid.purchaseProduct ("com.boxman.coinset4");
	}

	public void pushedButton5 ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PurchaseProduct5 ();
		}
		
		IABAndroid.purchaseProduct ("com.boxman.coinset5");
	}

	public void pushedButton6 ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PurchaseProduct6 ();
		}

		IABAndroid.purchaseProduct ("com.boxman.coinset6");
	}

	public void pushedCloseButton ()
	{
		// Billing is stopped first; Awake starts it again the next time a shop is created.
		IABAndroid.stopBillingService ();
		
		GameObject gameManager = GameObject.Find ("GameManager");
		// Find returns null when no object named GameManager exists, and the coin update is then
		// skipped.
		if (gameManager) {
			GameManager gameManagerScript = gameManager.GetComponent<GameManager> ();
			gameManagerScript.AddCoinCount (0);
		}
		
		if (delegateObj) {
			// DontRequireReceiver stops a delegate without this handler from raising an error; the
			// shop passes itself as the argument.
			delegateObj.SendMessage ("delegateCashShop_PushedCloseButton", this, SendMessageOptions.DontRequireReceiver);
		}
		
		// Destroy is deferred to the end of the frame, so the delegate's handler still receives a
		// live reference.
		Destroy (gameObject);
	}
}
