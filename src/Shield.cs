using UnityEngine;

/// <summary>
/// Base marker for shields; only carries the kind used to tell shields apart.
/// </summary>
public class Shield : MonoBehaviour {
	
	public GlobalHeader.ShieldKindOf kindOf;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
