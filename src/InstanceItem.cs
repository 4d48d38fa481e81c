using UnityEngine;

/// <summary>
/// Holds only its kind, set per instance. Start and Update do nothing.
/// </summary>
public class InstanceItem : MonoBehaviour
{
	public enum InstanceItemKindOf
    {
		Swarm , Energy, Lightning
    }
	public InstanceItemKindOf kindOf;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

}
