/*
 * Shows and removes an AdMob smart banner on Android and writes every banner and interstitial
 * callback from AdMobAndroidManager to the Unity log. Handlers are attached to the static manager
 * events while the component is enabled and detached when it is disabled. CreateBanner and
 * DestroyBanner are public entry points for other code. The handlers only log.
 */
using UnityEngine;

public class Admob : MonoBehaviour {
	public  string PublisherKey_Android;
	
	void OnEnable()
    {
        // Each subscription here has a matching removal in OnDisable. Without that pairing, a
        // static event would keep calling a destroyed component, or would call a handler twice
        // after the component is re-enabled.
        AdMobAndroidManager.dismissingScreenEvent += dismissingScreenEvent;
        AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
        AdMobAndroidManager.leavingApplicationEvent += leavingApplicationEvent;
        AdMobAndroidManager.presentingScreenEvent += presentingScreenEvent;
        AdMobAndroidManager.receivedAdEvent += receivedAdEvent;
		
		
        // Interstitial callbacks get their own handlers so their log lines can be told apart from
        // the banner ones.
        AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
        AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
        AdMobAndroidManager.interstitialLeavingApplicationEvent += interstitialLeavingApplicationEvent;
        AdMobAndroidManager.interstitialPresentingScreenEvent += interstitialPresentingScreenEvent;
        AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
		
    }


    void OnDisable()
    {
        AdMobAndroidManager.dismissingScreenEvent -= dismissingScreenEvent;
        AdMobAndroidManager.failedToReceiveAdEvent -= failedToReceiveAdEvent;
        AdMobAndroidManager.leavingApplicationEvent -= leavingApplicationEvent;
        AdMobAndroidManager.presentingScreenEvent -= presentingScreenEvent;
        AdMobAndroidManager.receivedAdEvent -= receivedAdEvent;
		
        AdMobAndroidManager.interstitialDismissingScreenEvent -= interstitialDismissingScreenEvent;
        AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
        AdMobAndroidManager.interstitialLeavingApplicationEvent -= interstitialLeavingApplicationEvent;
        AdMobAndroidManager.interstitialPresentingScreenEvent -= interstitialPresentingScreenEvent;
        AdMobAndroidManager.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
    }
	


	void Start()
	{

	}
	
	public void CreateBanner()
	{
		Debug.Log("ADMOB CREATE!");
		// Requests a smart-sized banner, whose size follows the screen, anchored at the bottom
		// centre.
		AdMobAndroid.createBanner (AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
	}
	
	
	
		private void dismissingScreenEvent()
    {
        Debug.Log("dismissingScreenEvent");
    }


    /// <summary>
    /// error is the reason supplied by the plugin, appended to the log line unchanged.
    /// </summary>
    private void failedToReceiveAdEvent(string error)
    {
        Debug.Log("failedToReceiveAdEvent: " + error);
    }


    private void leavingApplicationEvent()
    {
        Debug.Log("leavingApplicationEvent");
    }


    private void presentingScreenEvent()
    {
        Debug.Log("presentingScreenEvent");
    }


    private void receivedAdEvent()
    {
        Debug.Log("receivedAdEvent");
    }
	
	
	


    private void interstitialDismissingScreenEvent()
    {
        Debug.Log("interstitialDismissingScreenEvent");
    }


    private void interstitialFailedToReceiveAdEvent(string error)
    {
        Debug.Log("interstitialFailedToReceiveAdEvent: " + error);
    }


    private void interstitialLeavingApplicationEvent()
    {
        Debug.Log("interstitialLeavingApplicationEvent");
    }


    private void interstitialPresentingScreenEvent()
    {
        Debug.Log("interstitialPresentingScreenEvent");
    }


    private void interstitialReceivedAdEvent()
    {
        Debug.Log("interstitialReceivedAdEvent");
    }
	
	public void DestroyBanner()
	{
		// Removes the banner made by CreateBanner through the plugin's static call.
		AdMobAndroid.destroyBanner();
	}
	
	
	
}
