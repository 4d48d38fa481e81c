using UnityEngine;

/// <summary>
/// Holds only an Animation reference; no behaviour.
/// </summary>
public class RedHead : MonoBehaviour {
public Animation anim;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
