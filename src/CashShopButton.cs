using UnityEngine;

/// <summary>
/// Empty behaviour that only marks shop buttons.
/// </summary>
public class CashShopButton : MonoBehaviour
{
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
