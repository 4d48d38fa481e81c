using UnityEngine;

/// <summary>
/// Shop box whose stats come from InfoTable and whose bought flag comes from the save file.
/// </summary>
public class Box : MonoBehaviour {

	public 	GlobalHeader.BoxKindOf 		kindOf;
	
	public Box 		cp_box;
	
	
	private GameObject 					gameObj;
	
	public int 							levelOfDefense;		//방어력
	public int 							levelOfEnergy;		//에너지-총용량
	public int							levelOfSpeed;		//속도
	public int 							price;
	public bool 						isPurchased;		//구매됨?
	
	void Awake ()
	{
		gameObj = this.gameObject;
		cp_box = this.GetComponent<Box>();
		InfoTable.SettingBoxProperties (cp_box,kindOf);	//프로퍼티 세팅
		isPurchased = FileManager.ReadBoxBuyWithKindOf (kindOf);//파일에서 정보구해오기
		
		// The free starter box counts as bought whatever the file says.
		if(kindOf==GlobalHeader.BoxKindOf.BaseBoxSmall)
		{
			isPurchased = true;
		}
	}
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
