using UnityEngine;


public class ReviewModule : MonoBehaviour 
{
	/// <summary>
	/// Easy Save 2 path with a tag; both keys share the same file.
	/// </summary>
	private const string ID_REVIEW_DID_WRITE = "myFile.txt?tag=isReviewDidWrite";
	private const string ID_REVIEW_NEVERSHOW_REVIEWMSG = "myFile.txt?tag=isNeverShowReviewMessage";
	
	
	void OnEnable()
	{
		// listen for when the user responds to a review request
		EtceteraAndroidManager.askForReviewDontAskAgainEvent += askForReviewDontAskAgainEvent;
		EtceteraAndroidManager.askForReviewRemindMeLaterEvent += askForReviewRemindMeLaterEvent;
		EtceteraAndroidManager.askForReviewWillOpenMarketEvent += askForReviewWillOpenMarketEvent;
	}

	
	void OnDisable()
	{
		EtceteraAndroidManager.askForReviewDontAskAgainEvent -= askForReviewDontAskAgainEvent;
		EtceteraAndroidManager.askForReviewRemindMeLaterEvent -= askForReviewRemindMeLaterEvent;
		EtceteraAndroidManager.askForReviewWillOpenMarketEvent -= askForReviewWillOpenMarketEvent;
	}
	
	
	// 리뷰 요청 메시지 띄우기
	void Start () {
		// The prompt shows when kills are at least 200 and a multiple of 3, the review was not
		// opened and the player did not opt out.
		MyShared share = MyShared.shared();
		
			// 리뷰 파일 체크
			if(this.ReadIsReviewWrite() == true) {
				Debug.Log("!!!## I wrote review!");
			}		
		
			// 리뷰체크 메시지를 보여줍니다.
			if(FileManager.readMonsterKillCount() >= 200 
				&& FileManager.readMonsterKillCount() % 3 == 0
				&& this.ReadIsReviewWrite() == false
				&& this.ReadNeverShowReviewAgain() == false) {
				
				if(share.isKorean == true) {
					// The last argument is passed as false to both prompts.
					EtceteraAndroid.askForReviewNow("평가해주기", "소중한의견을 남겨주시면 금화 100개를지급해드리며 업데이트시 최대한 반영하도록 노력하겠습니다. 감사합니다^^", false);
				}
				else {
					EtceteraAndroid.askForReviewNow("REVIEW", "If you enjoy using BoxMan game,wound you please take a moment to rate it? You can have 100 coins  \n\n Thanks you ", false);
				}				
			}		
	}
	
	
	// 리뷰요청 메시지에서 Dont_AskAgain 이벤트 선택시 발생
	void askForReviewDontAskAgainEvent() {
		Debug.Log("askForReviewDontAskAgainEvent");
		
		// 더이상 리뷰체크 메시지를 보여주지 않습니다. 
		this.WriteNeverShowReviewAgain();
	}
	
	
	// 리뷰요청 메시지에서 나중에 다시물어보기 이벤트 선택시 발생
	void askForReviewRemindMeLaterEvent() {
		Debug.Log("askForReviewRemindMeLaterEvent");
	}
	
	
	// 리뷰요청 메시지에서 열기 이벤트 선택시 발생
	void askForReviewWillOpenMarketEvent() {
		Debug.Log("askForReviewWillOpenMarketEvent");
		
		// 리뷰 작성했다고 기록
		this.WriteReviewWrite();
		
		// 리뷰 유도하여 준 만큼
		FileManager.addCoinCount(100);
	}
		
		
	#region NeverShowReviewAgain
		
		public void WriteNeverShowReviewAgain() {
			ES2.Save(true, ReviewModule.ID_REVIEW_NEVERSHOW_REVIEWMSG);
		}
	
	
		// 이파일이 없거나 false이면 계속 나타나도록하기위함
		public bool ReadNeverShowReviewAgain() {
			// No saved value means the prompt keeps showing.
			if(ES2.Exists(ReviewModule.ID_REVIEW_NEVERSHOW_REVIEWMSG) == false) {
				return false;
			}
			
		bool isNever = ES2.Load<bool>(ReviewModule.ID_REVIEW_NEVERSHOW_REVIEWMSG);
		return isNever;
	}
	
	#endregion
	
	
	#region IsReviewWrite
	
	public void WriteReviewWrite() {
		ES2.Save(true, ReviewModule.ID_REVIEW_DID_WRITE);
	}
	
	
	// 이파일이 없거나 false이면 계속 나타나도록하기위함
	public bool ReadIsReviewWrite() {
		// A missing key reads as not reviewed, so the prompt can still appear.
		if(ES2.Exists(ReviewModule.ID_REVIEW_DID_WRITE) == false) {
			return false;
		}
		
		bool isNever = ES2.Load<bool>(ReviewModule.ID_REVIEW_DID_WRITE);
		return isNever;
	}
	
	#endregion
}
