/*
 * Fills and clears ranking rows kept in two parallel label arrays, one name label and one level
 * label per rank, and on start shows the leaderboard icon for iPhone or Android.
 */
using UnityEngine;

public class Rankingboard : MonoBehaviour {
	
	public UILabel[] idLabels;
	public UILabel[] lvLabels;
	public UICheckbox cp_checkBox;
	public UISprite gameCenterIcon; 
	public UISprite googlePlayIcon; 
	
	
	void Start () {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			gameCenterIcon.gameObject.SetActive(true);
		}
		else if(Application.platform == RuntimePlatform.Android) {
			googlePlayIcon.gameObject.SetActive(true);
		}
	}
	
	
	public void SetUpRank(int rank, string alias, string level) {
		// Rank is 1-based, so rank 3 writes to element 2 of each array and the name label reads
		// "3. alias".
		UILabel idLabel = idLabels[rank-1];
		UILabel lvLabel = lvLabels[rank-1];
		idLabel.text = rank + ". " + alias;
		lvLabel.text = level;
	}
	
	
	public void DeleteAllRankInfo() {
		// Clears exactly ten rows, so each array needs at least ten labels.
		for(int i=0; i<10; i++) {
			UILabel idLabel = idLabels[i];
			UILabel lvLabel = lvLabels[i];
			idLabel.text = string.Empty;
			lvLabel.text = string.Empty;
		}
	}
}
