/*
 * Drives the title screen. On start it resets shared game state, picks and slides in the menu
 * panel for the platform, and syncs the sound and vibration toggles with MyShared. It then shows
 * either the sign-in button or the rank and achievement buttons, and may offer through a popup to
 * resume after an abnormal exit. Awake and OnDestroy pair their subscriptions to the static
 * GoogleGamesManager events, whose handlers mostly log results and switch the sign-in buttons. A
 * repeating invoke runs LightningEffect every two seconds, and Update mirrors GiftizBinding's
 * button state every frame; the Pushed methods are button handlers that play the click sound when
 * sound is on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Title : MonoBehaviour
{
	public GameObject characterObj;
	public GameObject planetObj;
	public GameObject effectsObj;
	public tk2dSprite sp_whiteBack;
	public UIPanel panelOfMenu;
	
	public AudioClip lighningClip;
	public AudioClip buttonCLickClip;
	
	/// <summary>
	/// Per-platform menu panels; Start activates the iPhone panel on iPhone and the Android panel
	/// on Android and on every other platform, including the editor.
	/// </summary>
	public UIPanel panelOfMenuForAndroid;
	public UIPanel paenlOfMenuForiPhone;
	public UIButton googleLoginButton;
	public UIButton googleRankButton;
	public UIButton googleAchiveButton;
	/// <summary>
	/// Sound and vibration backgrounds exist in both platform variants and are always recoloured
	/// together, so the panel not in use stays in step with the settings.
	/// </summary>
	public UISprite soundButtonBackground_iPhone;
	public UISprite soundButtonBackground_Android;
	public UISprite vibrationButtonBackground_iPhone;
	public UISprite vibrationButtonBackground_Android;
	/// <summary>
	/// Update keeps one of these three backgrounds active, chosen from
	/// GiftizBinding.giftizButtonState.
	/// </summary>
	public UISprite giftizButtonBackground_Normal;
	public UISprite giftizButtonBackground_Warning;
	public UISprite giftizButtonBackground_Push;
	public UIButton giftizBUtton;
	
	// Use this for initialization
	private void Awake()
	{		
		// The events are reached through the type, so they are static; each += here is paired with
		// a -= in OnDestroy, otherwise the events would go on calling this component after it is
		// destroyed.
		GoogleGamesManager.OnSignInSucceeded +=  OnSignInSucceeded;
		GoogleGamesManager.OnSignInFailed +=  OnSignInFailed;
		GoogleGamesManager.OnGamesLoaded +=  OnGamesLoaded;
		GoogleGamesManager.OnSignedOut +=  OnSignedOut;
		GoogleGamesManager.OnLeaderboardScoresLoaded += OnLeaderboardScoresLoaded;
		GoogleGamesManager.OnScoreSubmitted += OnScoreSubmitted;
		GoogleGamesManager.OnLeaderboardMetadataLoaded +=  OnLeaderboardMetadataLoaded;
		GoogleGamesManager.OnAchievementUpdated +=  OnAchievementUpdated;
		GoogleGamesManager.OnAchievementsLoaded += OnAchievementsLoaded;
	}

	private void OnDestroy()
	{
		GoogleGamesManager.OnSignInSucceeded -=  OnSignInSucceeded;
		GoogleGamesManager.OnSignInFailed -=  OnSignInFailed;
		GoogleGamesManager.OnGamesLoaded -=  OnGamesLoaded;
		GoogleGamesManager.OnSignedOut -=  OnSignedOut;
		GoogleGamesManager.OnLeaderboardScoresLoaded -= OnLeaderboardScoresLoaded;
		GoogleGamesManager.OnScoreSubmitted -= OnScoreSubmitted;
		GoogleGamesManager.OnLeaderboardMetadataLoaded -=  OnLeaderboardMetadataLoaded;
		GoogleGamesManager.OnAchievementUpdated -=  OnAchievementUpdated;
		GoogleGamesManager.OnAchievementsLoaded -= OnAchievementsLoaded;
	}

	/// <summary>
	/// Sign-in success and failure come back through these two handlers, which swap between the
	/// login button and the rank and achievement buttons; sign-out only logs.
	/// </summary>
	private void OnSignInSucceeded()
	{
		Debug.Log("OnSignInSucceeded");
		
		//if exist user info then show rank button and achivement button
		HideGoogleLoginButtonAndShowRankAchiveButton();
	}

	private void OnSignInFailed()
	{
		Debug.Log("OnSignInFailed");
	
		//if not exist user info then show login button
		ShowGoogleLoginButton();
	}

	private void OnSignedOut()
	{
		Debug.Log("OnSignedOut");
	}

	private void OnGamesLoaded( int a_StatusCode, List<GoogleGame> a_Games )
	{
		// A null list is logged as a count of 0, and then the method returns without listing any
		// entries.
		Debug.Log("OnGamesLoaded with status ["+a_StatusCode+"], ["+(a_Games == null ? 0 : a_Games.Count)+"] games.");
		if(a_Games == null)
			return;
		string _properties = "Games:";
		foreach( GoogleGame property in a_Games )
		{
			_properties += "\n"+property.GetDisplayName()+" - "+property.GetDeveloperName()+" - "+property.GetApplicationId();
		}
		Debug.Log(_properties);
	}

	private void OnLeaderboardScoresLoaded( int a_StatusCode, List<GoogleLeaderboard> a_Leaderboards, List<GoogleLeaderboardScore> a_Scores, int a_LoadMoreScoresIndex )
	{
		Debug.Log("OnLeaderboardScoresLoaded with status ["+a_StatusCode+"], ["+(a_Leaderboards == null ? 0 : a_Leaderboards.Count)+"] leaderboards, and ["+(a_Scores == null ? 0 : a_Scores.Count)+"] scores. With load more scores index ["+a_LoadMoreScoresIndex+"].");
		// Both lists must be non-null; if either one is null nothing is listed, even when the
		// other has entries.
		if(a_Leaderboards == null || a_Scores == null)
			return;

		string _properties = "Leaderboards:";
		foreach( GoogleLeaderboard property in a_Leaderboards )
		{
			_properties += "\n"+property.GetDisplayName()+" - "+property.GetLeaderboardId();
		}
		Debug.Log(_properties);
		
		_properties = "Scores:";
		foreach( GoogleLeaderboardScore property in a_Scores )
		{
			_properties += "\n"+property.GetScoreHolderDisplayName()+" - "+property.GetDisplayRank()+" - "+property.GetDisplayScore()+" - "+property.GetTimestampMillis();
		}
		Debug.Log(_properties);
	}

	private void OnScoreSubmitted( int a_StatusCode, GoogleSubmitScoreResult a_SubmitScoreResult )
	{
		Debug.Log("OnScoreSubmitted with status ["+a_StatusCode+"].");
		string _info = "Score result = [LeaderboardId "+a_SubmitScoreResult.GetLeaderboardId()+" - PlayerId "+a_SubmitScoreResult.GetPlayerId()+"]";
		// Each of the three time spans is reported separately; a null result for a span is written
		// out as null instead of being read.
		GoogleSubmitScoreResult.Result _allTimeResult = a_SubmitScoreResult.GetScoreResult( GoogleGamesBinding.TimeSpan.ALL_TIME );
		GoogleSubmitScoreResult.Result _weeklyResult = a_SubmitScoreResult.GetScoreResult( GoogleGamesBinding.TimeSpan.WEEKLY );
		GoogleSubmitScoreResult.Result _dailyResult = a_SubmitScoreResult.GetScoreResult( GoogleGamesBinding.TimeSpan.DAILY );
		if (_allTimeResult == null)
		{
			_info += "\nAll Time Result is null.";
		}
		else
		{
			_info += "\nAll Time Result = ["+_allTimeResult.GetFormattedScore()+" NewBest "+_allTimeResult.GetNewBest()+"].";
		}
		if (_weeklyResult == null)
		{
			_info += "\nWeekly Result is null.";
		}
		else
		{
			_info += "\nWeekly Result = ["+_weeklyResult.GetFormattedScore()+" NewBest "+_weeklyResult.GetNewBest()+"].";
		}
		if (_dailyResult == null)
		{
			_info += "\nDaily Result is null.";
		}
		else
		{
			_info += "\nDaily Result = ["+_dailyResult.GetFormattedScore()+" NewBest "+_dailyResult.GetNewBest()+"].";
		}
		Debug.Log(_info);
	}

	private void OnLeaderboardMetadataLoaded( int a_StatusCode, List<GoogleLeaderboard> a_Leaderboards )
	{
		Debug.Log("OnLeaderboardMetadataLoaded with status ["+a_StatusCode+"], ["+(a_Leaderboards == null ? 0 : a_Leaderboards.Count)+"] leaderboards");
		if(a_Leaderboards == null)
			return;
		string _info = "Leaderboards:";
		foreach( GoogleLeaderboard property in a_Leaderboards )
		{
			_info += "\n"+property.GetDisplayName()+" - "+property.GetLeaderboardId();
		}
		Debug.Log(_info);
	}

	private void OnAchievementUpdated( int a_StatusCode, string a_AchievementId )
	{
		Debug.Log("OnAchievementUpdated with status ["+a_StatusCode+"], AchievementId ["+a_AchievementId+"]");
	}

	private void OnAchievementsLoaded( int a_StatusCode, List<GoogleAchievement> a_Achievements )
	{
		Debug.Log("OnAchievementsLoaded with status ["+a_StatusCode+"], ["+(a_Achievements == null ? 0 : a_Achievements.Count)+"] achievements");
		if(a_Achievements == null)
			return;
		string s = "Achievements:";
		foreach( GoogleAchievement achievement in a_Achievements )
		{
			// The status shows the first of hidden, unlocked and revealed that holds; if none
			// holds, the line ends with a bare separator.
			s += "\n"+achievement.GetAchievementId()+" - "+achievement.GetName()+" - "+achievement.GetDescription()+" - "+(achievement.IsIncrementalAchievement()?"Incremental":"Standard")+" - ";
			if (achievement.IsHidden()) s += "Hidden";
			else if (achievement.IsUnlocked()) s += "Unlocked";
			else if (achievement.IsRevealed()) s += "Revealed";
		}
		Debug.Log(s);
	}
		
	IEnumerator Start()
	{	
		FileManager.WriteFirstInstallVersion();
		
		
		//--------------- FIRST START INITIALIZATION -----------
		MyShared share = MyShared.shared();
		
		//-----------------------------
		MyShared.shared().stateOfGame = GlobalHeader.StateOfGame.Wait;
		// Cleared on every visit to the title, so a resumed game only happens when Yes in
		// pushedPopupWindowButton sets this back to true.
		share.isBecauseUnusualPowerExitProgressing = false; 
		
		//안드로이드와 아이폰의 메뉴 버튼위치가 다름 그래서 메인메뉴의 구성도 해당플랫폼에 맞춰서 해야함
		UIPanel panelOfMenu;
		// A local panelOfMenu is chosen here and activated, separate from the field of the same
		// name.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			panelOfMenu = paenlOfMenuForiPhone;
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			panelOfMenu = panelOfMenuForAndroid;
		}
		else
		{
			panelOfMenu = panelOfMenuForAndroid;
		}
		
		panelOfMenu.gameObject.SetActive(true);
		
		//-------------------------
		//사운드 on off상태에 맞춰서 토글버튼을 정리해준다
		MyShared _share = MyShared.shared();
		// Full alpha means sound on and 0.3 means off; PushedSoundButton applies the same mapping.
		if(_share.isSoundEnable == true)
		{
			soundButtonBackground_Android.color = new Color(1, 1, 1, 1);
			soundButtonBackground_iPhone.color = new Color(1, 1, 1, 1);
		}
		else
		{
			soundButtonBackground_Android.color = new Color(1, 1, 1, 0.3f);
			soundButtonBackground_iPhone.color = new Color(1, 1, 1, 0.3f);
		}
		// Vibration off shows alpha 0.2, as PushedVibrationButton sets it.
		if(_share.isVibrateUse == false)
		{
			vibrationButtonBackground_Android.color = new Color(1, 1, 1, 0.2f);
			vibrationButtonBackground_iPhone.color = new Color(1, 1, 1, 0.2f);
		}
		//-------------------------
		
		iTween.RotateBy(planetObj, iTween.Hash("z", 1, "time", 10, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		// Plays the walk clip at double speed; the planet above turns one full revolution about z
		// every 10 seconds, looping at linear ease.
		characterObj.animation["anim_character_onehand_walk"].speed = 2;
		
		// Start is a coroutine so it can wait one second before sliding the chosen panel to its
		// local origin over two seconds.
		yield return new WaitForSeconds(1);
		iTween.MoveTo(panelOfMenu.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "time", 2, "islocal", true));
		
		//show google login button or leaderboard and achivement button depends on already login google+ or not
		if(false == GoogleGamesBinding.GetIsSignedIn())
		{
			// When not signed in, the login button is shown along with a toast in the player's
			// language asking them to sign in.
			ShowGoogleLoginButton();
			if(_share.isKorean == true)
			{
				EtceteraAndroid.showToast("랭킹서비스를  이용하시려면 메뉴에있는 로그인버튼을 클릭해주세요", false);
			}
			else
			{
				EtceteraAndroid.showToast("If you register your rank, login google+", false);
			}
		}
		else
		{
			HideGoogleLoginButtonAndShowRankAchiveButton();
		}
		//----------------
		
		if(FileManager.ReadIsUnusualPowerExit() == true)
		{
			// An abnormal exit saved at stage 1 with rotation count 1 is only logged, so the
			// resume popup appears only when the saved stage or rotation count is past 1.
			if(FileManager.ReadUnusualPowerExitRotationCount() == 1 && FileManager.ReadUnusualPowerExitStageKinfOf() == 1)
			{
				Debug.Log("비정상종료는되었지만 스테이지가 1이고 로테이션도 1이기때문에 팝업안띄운다");
			}
			else
			{
				// Colliders under this object stay disabled while the popup is open, and
				// pushedPopupWindowButton turns them back on; id 11 marks this popup, and
				// gameObject is passed as the object that receives the answer.
				SetEnableButtons(false);
				if(_share.isKorean == true)
				{
					ShowPopupWindow("게임이 비정상종료되었습니다. 마지막으로 저장된 스테이지부터 진행하시겠습니까?", 11, PopupWindow.PopupStyle.YesAndNoBtn, gameObject);
				}
				else
				{
					ShowPopupWindow("This game was abnormal end. Are you continue game?", 11, PopupWindow.PopupStyle.YesAndNoBtn, gameObject);
				}
			}
		}
		
		// Scheduled only after the one-second wait above, so the first lightning check comes about
		// two seconds after the scene starts, then every two seconds.
		InvokeRepeating("SchedulerLighning", 1, 2);
	}
	
	void SchedulerLighning()
	{
		StartCoroutine("LightningEffect");
	}
	
	/// <summary>
	/// Each call flashes with a 50% chance, since the int overload Random.Range(0, 2) returns 0 or
	/// 1. A flash is two pulses: every sprite under effectsObj snaps to black and back to white
	/// while sp_whiteBack snaps opaque and fades out. The first pulse lasts 0.01 + 0.1 + 0.05 =
	/// 0.16 s, and after a 0.2 s wait the second lasts 0.01 + 0.2 + 0.12 = 0.33 s.
	/// </summary>
	public IEnumerator LightningEffect()
	{
		if(Random.Range(0, 2) == 0)
		{
			MyShared share = MyShared.shared();
			if(share.isSoundEnable)
			{
				gameObject.audio.PlayOneShot( lighningClip );
			}
			
			// The Type overload returns Component[], and the foreach casts each element to
			// tk2dSprite; effectsObj's own sprite, if it has one, is included.
			foreach( tk2dSprite sp in effectsObj.GetComponentsInChildren(typeof( tk2dSprite )) )
			{
				//1.빠르게 팍 번쩍인 후
				Holoville.HOTween.Sequence mySeq = new Holoville.HOTween.Sequence();
				Holoville.HOTween.Tweener tw1 = Holoville.HOTween.HOTween.To( sp, 0.01f, "color", new Color( 0, 0, 0, 1 ) );
				Holoville.HOTween.Tweener tw2 = Holoville.HOTween.HOTween.To( sp, 0.05f, "color", new Color( 1, 1, 1, 1 ) );
				mySeq.Append( tw1 );
				mySeq.AppendInterval( 0.1f );
				mySeq.Append( tw2 );
				mySeq.Play();
			}
			
			//배경화면
			Holoville.HOTween.Sequence whiteSeq = new Holoville.HOTween.Sequence();
			Holoville.HOTween.Tweener tw3 = Holoville.HOTween.HOTween.To( sp_whiteBack, 0.01f, "color", new Color( 1, 1, 1, 1 ) );
			Holoville.HOTween.Tweener tw4 = Holoville.HOTween.HOTween.To( sp_whiteBack, 0.05f, "color", new Color( 1, 1, 1, 0 ) );
			whiteSeq.Append( tw3 );
			whiteSeq.AppendInterval( 0.1f );
			whiteSeq.Append( tw4 );
			whiteSeq.Play();
			
			//잠시기다렸다가
			yield return new WaitForSeconds(0.2f);
			
			//2.강하게 한번 지나간다
			foreach( tk2dSprite sp in effectsObj.GetComponentsInChildren(typeof( tk2dSprite )) )
			{
				Holoville.HOTween.Sequence mySeq = new Holoville.HOTween.Sequence();
				Holoville.HOTween.Tweener tw1 = Holoville.HOTween.HOTween.To( sp, 0.01f, "color", new Color( 0, 0, 0, 1 ) );
				Holoville.HOTween.Tweener tw2 = Holoville.HOTween.HOTween.To( sp, 0.12f, "color", new Color( 1, 1, 1, 1 ) );
				mySeq.Append( tw1 );
				mySeq.AppendInterval( 0.2f );
				mySeq.Append( tw2 );
				mySeq.Play();
			}
			
			//배경화면
			Holoville.HOTween.Sequence whiteSeq2 = new Holoville.HOTween.Sequence();
			Holoville.HOTween.Tweener tw5 = Holoville.HOTween.HOTween.To( sp_whiteBack, 0.01f, "color", new Color( 1, 1, 1, 1 ) );
			Holoville.HOTween.Tweener tw6 = Holoville.HOTween.HOTween.To( sp_whiteBack, 0.12f, "color", new Color( 1, 1, 1, 0 ) );
			whiteSeq2.Append( tw5 );
			whiteSeq2.AppendInterval( 0.2f );
			whiteSeq2.Append( tw6 );
			whiteSeq2.Play();
		}
	}
	
	/// <summary>
	/// Switches every Collider on this object and its children at once, which blocks the menu
	/// buttons while a popup is open.
	/// </summary>
	public void SetEnableButtons( bool _check )
	{
		if(_check == true)
		{
			foreach(Collider _button in gameObject.GetComponentsInChildren<Collider>())
			{
				_button.enabled = true;
			}
		}
		else
		{
			foreach(Collider _button in gameObject.GetComponentsInChildren<Collider>())
			{
				_button.enabled = false;
			}			
		}
	}
	
	public void ShowPopupWindow(string _message, int _id, PopupWindow.PopupStyle _style, GameObject _delegateObj)
	{
		// message: 팝업창에 나타날 메세지
		// id: 팝업창을 완료후에 그결과 리턴할 때 이코드로 판별하므로 유니크하게 해줘야함
		// style: 팝업창 우측상단에 표시할 버튼들 (ok, buy, yes, no)등
		// delegate: 턴제어하는 게임매니져 오브젝트라던지
		
		GameObject _obj = Instantiate(Resources.Load("Prefabs/PopupWindow/PopupWindow")) as GameObject;
		// The popup goes under the object named PanelPopup, which has to exist in the scene; scale
		// is reset to 1 after reparenting, and the popup is offset -50 on z.
		GameObject _panelObj = GameObject.Find("PanelPopup");
		_obj.transform.parent = _panelObj.transform;
		_obj.transform.localScale = new Vector3(1, 1, 1);
		_obj.transform.localPosition = new Vector3(0, 0, -50);
		
		PopupWindow _popupWindow = _obj.GetComponent<PopupWindow>();
		// initWithStyle receives the style, message, id and the object that is to get the answer.
		_popupWindow.initWithStyle(_style, _message, _id, _delegateObj);
	}
	
	/// <summary>
	/// Handles the finished popup. Buttons are re-enabled for every answer, and only Yes resumes:
	/// the title music object is destroyed after 0.3 s if present, the resume flag is set in
	/// MyShared, and GameScene1 loads.
	/// </summary>
	public void pushedPopupWindowButton(PopupWindow _cp_popupWindow)
	{
		SetEnableButtons(true);
		if (_cp_popupWindow.resultPushedBtn == PopupWindow.ResultPushedBtn.Yes)
		{
			Debug.Log(" 비정상종료된 스테이지부터 이어서하기를 선택하였다");
			
			GameObject backgoundObj = GameObject.Find("BackgroundMusic_UntilChoiceScene");
			if(backgoundObj)
			{
				Destroy(backgoundObj, 0.3f);
			}			
			//------------------
			MyShared.shared().isBecauseUnusualPowerExitProgressing = true;
			
			Application.LoadLevel("GameScene1");
		}
	}

	/// <summary>
	/// Polled every frame. Normal and NoirmalPush both show the normal background, Push and Warning
	/// each show their own, and any other state leaves the backgrounds as they are.
	/// </summary>
	public void Update()
	{
		if(GiftizBinding.giftizButtonState == GiftizBinding.GiftizButtonState.Normal)
		{
			giftizButtonBackground_Normal.gameObject.SetActive(true);
			giftizButtonBackground_Warning.gameObject.SetActive(false);
			giftizButtonBackground_Push.gameObject.SetActive(false);
		}
		else if(GiftizBinding.giftizButtonState == GiftizBinding.GiftizButtonState.NoirmalPush)
		{
			giftizButtonBackground_Normal.gameObject.SetActive(true);
			giftizButtonBackground_Warning.gameObject.SetActive(false);
			giftizButtonBackground_Push.gameObject.SetActive(false);
		}
		else if(GiftizBinding.giftizButtonState == GiftizBinding.GiftizButtonState.Push)
		{
			giftizButtonBackground_Normal.gameObject.SetActive(false);
			giftizButtonBackground_Warning.gameObject.SetActive(false);
			giftizButtonBackground_Push.gameObject.SetActive(true);
		}
		else if(GiftizBinding.giftizButtonState == GiftizBinding.GiftizButtonState.Warning)
		{
			giftizButtonBackground_Normal.gameObject.SetActive(false);
			giftizButtonBackground_Warning.gameObject.SetActive(true);
			giftizButtonBackground_Push.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Every HOTween tween is killed before ChoiceScene loads, so no running sequence, such as the
	/// lightning flashes, keeps driving this scene's sprites during the load; an ad is shown first.
	/// </summary>
	public void PushedStart()
	{
		MyShared _share = MyShared.shared();
		//----------------------------
		if(_share.isSoundEnable == true)
		{
			gameObject.audio.PlayOneShot( buttonCLickClip );
		}
		//----------------------------

		Holoville.HOTween.HOTween.Kill();
		
		//-------------------
		AdBuddizBinding.showAd();
		//-------------------

		Application.LoadLevel("ChoiceScene");
	}
	
	/// <summary>
	/// Only plays the click sound; leaderboards are opened from PushedGoogleRankButton.
	/// </summary>
	public void PushedRanking()
	{
		MyShared _share = MyShared.shared();
		
		if(_share.isSoundEnable == true)
		{
			gameObject.audio.PlayOneShot( buttonCLickClip );
		}
	}
	
	/// <summary>
	/// Only requests sign-in; the buttons switch when OnSignInSucceeded or OnSignInFailed fires.
	/// </summary>
	public void PushedGoogleLoginButton()
	{
		MyShared _share = MyShared.shared();
		
		if(_share.isSoundEnable == true)
		{
			gameObject.audio.PlayOneShot( buttonCLickClip );
		}
		
		GoogleGamesBinding.DoSignIn();
	}
	
	public void PushedGoogleRankButton()
	{
		MyShared _share = MyShared.shared();
		
		if(_share.isSoundEnable == true)
		{
			gameObject.audio.PlayOneShot( buttonCLickClip );
		}
		
		GoogleGamesBinding.DoShowAllLeaderboards();
	}
	
	public void PushedGoogleAchivementButton()
	{
		MyShared _share = MyShared.shared();
		
		if(_share.isSoundEnable == true)
		{
			gameObject.audio.PlayOneShot( buttonCLickClip );
		}
		
		GoogleGamesBinding.DoShowAllAchievements();
	}
	
	/// <summary>
	/// Opens the mail composer with a subject in the player's language and an empty body.
	/// </summary>
	public void PushedEmail()
	{
		MyShared _share = MyShared.shared();
		
		if(_share.isSoundEnable == true)
		{
			gameObject.audio.PlayOneShot( buttonCLickClip );
		}
		
		if(_share.isKorean == true)
		{
			EtceteraAndroid.showEmailComposer("support@studio.example", "박스맨 개발자에게~", string.Empty, false);
		}
		else
		{
			EtceteraAndroid.showEmailComposer("support@studio.example", "To BoxMan Developer", string.Empty, false);
		}
	}
	
	public void PushedFreeGames()
	{
		MyShared _share = MyShared.shared();
		
		if(_share.isSoundEnable == true)
		{
			gameObject.audio.PlayOneShot( buttonCLickClip );
		}
		
		Application.OpenURL("market://search?q=welvinor");
	}
	
	/// <summary>
	/// Clears coins and the purchased boxes and characters through FileManager, with no click sound
	/// and no change on screen.
	/// </summary>
	public void PushedAllInfoClear()
	{
		FileManager.clearCoinCount();
		FileManager.ClearBoxPurcheased();
		FileManager.ClearCharacterPurcheased();
	}
	
	/// <summary>
	/// Flips isSoundEnable and messages the object named BackgroundMusic_UntilChoiceScene to stop
	/// or play its music, so that object has to exist. Both backgrounds are then recoloured with
	/// the same 1 / 0.3 alpha rule that Start uses.
	/// </summary>
	public void PushedSoundButton()
	{
		MyShared share = MyShared.shared();
		if(share.isSoundEnable == true)
		{
			share.isSoundEnable = false;
			
			GameObject _obj = GameObject.Find("BackgroundMusic_UntilChoiceScene");
			_obj.SendMessage("StopBackgroundMusic");
		}
		else
		{
			share.isSoundEnable = true;
			
			GameObject _obj = GameObject.Find("BackgroundMusic_UntilChoiceScene");
			_obj.SendMessage("PlayBackgroundMusic");
		}
		
		//-------------------------
		//사운드 on off상태에 맞춰서 토글버튼을 정리해준다
		MyShared _share = MyShared.shared();
		if(_share.isSoundEnable == true)
		{
			soundButtonBackground_Android.color = new Color(1, 1, 1, 1);
			soundButtonBackground_iPhone.color = new Color(1, 1, 1, 1);
		}
		else
		{
			soundButtonBackground_Android.color = new Color(1, 1, 1, 0.3f);
			soundButtonBackground_iPhone.color = new Color(1, 1, 1, 0.3f);
		}
		//-------------------------
	}
	
	/// <summary>
	/// Flips isVibrateUse and sets both vibration backgrounds to alpha 0.2 when off and 1 when on,
	/// the same values Start applies.
	/// </summary>
	public void PushedVibrationButton()
	{
		MyShared share = MyShared.shared();
		if(share.isVibrateUse == true)
		{
			share.isVibrateUse = false;
			
			//-------------------------
			//진동다고에 따른 팝업메뉴 버튼의 알파값 수치를 변경
			vibrationButtonBackground_Android.color = new Color(1, 1, 1, 0.2f);
			vibrationButtonBackground_iPhone.color = new Color(1, 1, 1, 0.2f);
			//-------------------------
			
		}
		else
		{
			share.isVibrateUse = true;
			
			//-------------------------
			//진동다고에 따른 팝업메뉴 버튼의 알파값 수치를 변경
			vibrationButtonBackground_Android.color = new Color(1, 1, 1, 1);
			vibrationButtonBackground_iPhone.color = new Color(1, 1, 1, 1);
			//-------------------------
		}
	}
	
	public void PushedGiftizButton()
	{
		GiftizBinding.buttonClicked();
	}
	
	/// <summary>
	/// The login button and the rank and achievement pair are always shown one side at a time;
	/// HideGoogleLoginButtonAndShowRankAchiveButton sets the opposite.
	/// </summary>
	public void ShowGoogleLoginButton()
	{
		googleLoginButton.gameObject.SetActive(true);
		googleRankButton.gameObject.SetActive(false);
		googleAchiveButton.gameObject.SetActive(false);
	}
	
	public void HideGoogleLoginButtonAndShowRankAchiveButton()
	{
		googleLoginButton.gameObject.SetActive(false);
		googleRankButton.gameObject.SetActive(true);
		googleAchiveButton.gameObject.SetActive(true);
	}
}
