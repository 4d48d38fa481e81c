using UnityEngine;

/// <summary>
/// Hides itself when its fly animation ends.
/// </summary>
public class ShopMan : MonoBehaviour {
	
	public void OnFinishShopManFly() {
		this.gameObject.SetActive(false);
	}
		
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
