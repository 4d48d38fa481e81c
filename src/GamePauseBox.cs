using UnityEngine;

public class GamePauseBox : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		var buttonMessages = gameObject.GetComponentsInChildren<UIButtonMessage>();
		
		foreach(UIButtonMessage _uiButtonMessage in buttonMessages){
			// Every child button sends to the object named GameManager. It must exist when Start
			// runs, otherwise the targets are null.
			_uiButtonMessage.target = GameObject.Find("GameManager");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
