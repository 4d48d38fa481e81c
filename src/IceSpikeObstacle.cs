using UnityEngine;

/// <summary>
/// Has no behaviour beyond the Obstacles base.
/// </summary>
public class IceSpikeObstacle : Obstacles 
{
	
	
	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	
}
