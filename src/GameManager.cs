/*
 * Runs one game scene. It loads saved totals, builds the stage background and the character, and
 * then drives the round loop, moving the shared state held in MyShared between Wait, Play,
 * BossReady, GameClear, Pause and GameOver. Collision and GUI callbacks all lead here: damage,
 * kills, combos, experience, level ups, coins and items are worked out and pushed to InterfaceGUI
 * and the character. A stage runs from gameStart through the pumping machine, then a one-second
 * check waits for every MONSTER to be gone, bossReady brings on the boss, and bossKill starts
 * gameClear, which moves to the next background and calls gameStart again. Resume data is saved a
 * few seconds into each stage and read back in Start, and at game over leaderboard answers fill
 * the ranking board.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// The DEPTH_ values are passed as the z coordinate when bosses, coins, monsters, items, the
	/// character, effects and messages are spawned, so each kind keeps a fixed depth relative to
	/// the others.
	/// </summary>
	public const int DEPTH_BOSS = -5;
	public const int DEPTH_COIN = -6;
	public const int DEPTH_MONSTER = -8;
	public const int DEPTH_INSTANCEITEM = -9;
	public const int DEPTH_CHARACTER = -10;
	public const int DEPTH_EFFECT = -20;
	public const int DEPTH_MESSAGE = -50;
	/// <summary>
	/// These scene references are set in the inspector and used from Start onward by nearly every
	/// method, so none of them may be left empty.
	/// </summary>
	public InterfaceGUI cp_interfaceGUI;
	public TouchControl cp_touchControl;
	public SoundManagerForEffect cp_soundManagerEffect;
	public SoundManagerForBaground cp_soundManagerBackground;
	public Rankingboard cp_rankingBoard;
	public GameObject feverFlagObj;
	public Transform prefab_EffectMonsterKill;
	/// <summary>
	/// Loaded from file in Awake and changed through AddCoinCount and SpendCoinCount. It is written
	/// back at stage change, game over, restart, title, application pause and quit, and after each
	/// purchase.
	/// </summary>
	public int countOfHaveCoins;
	/// <summary>
	/// The bomb button is shown while this is above zero. OnBomb decrements it and hides the button
	/// at 0. Only whether it is above zero is saved for a resumed run, so a resumed run gets
	/// exactly one bomb back.
	/// </summary>
	public int countOfBomb;
	public Character cp_character;
	public int countOfContinueGame;
	/// <summary>
	/// The Total counters are read from file in Awake and carry over between games. The OneGame
	/// counters begin at zero with each scene load.
	/// </summary>
	public int monsterKillCountTotal;
	public int monsterKillCountOneGame;
	public int bossKillCountTotal;
	public int bossKillCountOneGame;
	/// <summary>
	/// While set, monsterKill doubles the base experience of each kill, and ApplyFeverTime does
	/// nothing.
	/// </summary>
	public bool isFeverTime;
	/// <summary>
	/// The number of seconds a combo stays open after a kill. Every kill cancels and restarts this
	/// timer.
	/// </summary>
	float comboCanApplyTimeInterval = 3;
	GameObject character;
	GameObject backgroundObj;
	bool isPumpingOperationing = false;
	/// <summary>
	/// comboCount counts kills after the one that opened the window. comboMaxCount keeps the
	/// highest value comboCount has reached.
	/// </summary>
	int comboCount = 0;
	int comboMaxCount = 0;
	/// <summary>
	/// True while a combo window is open. TimeLimitCallback_ComboApplying clears it together with
	/// comboCount when the window runs out.
	/// </summary>
	bool isComboApplying = false;
	GameObject mainCamera;
	MyShared share;
	/// <summary>
	/// Set by gameOver just before the player-centred score request and cleared by MyScoresLoaded.
	/// Both leaderboard handlers read it to decide which of them takes an answer from the shared
	/// scores event.
	/// </summary>
	bool isMyScoreLoading = false;
	
	
	/// <summary>
	/// The handlers are attached to the static events of the billing and games managers. OnDisable
	/// removes the same list, so a disabled or destroyed manager stops being called. Any handler
	/// added here must also be removed there.
	/// </summary>
	void OnEnable ()
	{
		//구매 성공 
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent += transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent += transactionRestoreFailedEvent;
		
		//이벤트들 
		GoogleGamesManager.OnSignInSucceeded += OnSignInSucceeded;
		GoogleGamesManager.OnSignInFailed += OnSignInFailed;
		GoogleGamesManager.OnGamesLoaded += OnGamesLoaded;
		GoogleGamesManager.OnSignedOut += OnSignedOut;
		GoogleGamesManager.OnPlayersLoaded += OnPlayersLoaded;
		// OnLeaderboardScoresLoaded is added before MyScoresLoaded. A multicast event calls its
		// handlers in the order they were added, and the isMyScoreLoading hand-off between the two
		// handlers depends on that order.
		GoogleGamesManager.OnLeaderboardScoresLoaded += OnLeaderboardScoresLoaded;
		GoogleGamesManager.OnScoreSubmitted += OnScoreSubmitted;
		GoogleGamesManager.OnLeaderboardMetadataLoaded += OnLeaderboardMetadataLoaded;
		GoogleGamesManager.OnAchievementUpdated += OnAchievementUpdated;
		GoogleGamesManager.OnAchievementsLoaded += OnAchievementsLoaded;

		// 랭킹 정보 가져오기 
		GoogleGamesManager.OnLeaderboardScoresLoaded += MyScoresLoaded;
	}
	void OnDisable ()
	{
		// Remove event handlers
		IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent -= transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent -= transactionRestoreFailedEvent;
		
		//이벤트들 
		GoogleGamesManager.OnSignInSucceeded -= OnSignInSucceeded;
		GoogleGamesManager.OnSignInFailed -= OnSignInFailed;
		GoogleGamesManager.OnGamesLoaded -= OnGamesLoaded;
		GoogleGamesManager.OnSignedOut -= OnSignedOut;
		GoogleGamesManager.OnPlayersLoaded -= OnPlayersLoaded;
		GoogleGamesManager.OnLeaderboardScoresLoaded -= OnLeaderboardScoresLoaded;
		GoogleGamesManager.OnScoreSubmitted -= OnScoreSubmitted;
		GoogleGamesManager.OnLeaderboardMetadataLoaded -= OnLeaderboardMetadataLoaded;
		GoogleGamesManager.OnAchievementUpdated -= OnAchievementUpdated;
		GoogleGamesManager.OnAchievementsLoaded -= OnAchievementsLoaded;
		GoogleGamesManager.OnLeaderboardScoresLoaded -= MyScoresLoaded;
	}
	//////////////////////
	/// IAP 관련 콜백 함수들 
	/////////////////////

	void billingSupportedEvent( bool isSupported )
	{
		Debug.Log( "billingSupportedEvent: " + isSupported );
	}
	void purchaseSignatureVerifiedEvent( string signedData, string signature )
	{
		Debug.Log( "purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature );
	}
	/// <summary>
	/// Each of the six known product ids selects a coin set index from 0 to 5 in InfoTable. Those
	/// coins are added and the new total is written at once, so the purchase is kept even if the
	/// app closes before the next save. An id that is not listed is only logged.
	/// </summary>
	void purchaseSucceededEvent( string productId )
	{
		if( productId == "com.boxman.coinset1" ){
			AddCoinCount( InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(0) );
			FileManager.writeCoinCount(countOfHaveCoins);
		} else if( productId == "com.boxman.coinset2" ){
			AddCoinCount( InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(1) );
			FileManager.writeCoinCount(countOfHaveCoins);
		} else if( productId == "com.boxman.coinset3" ){
			AddCoinCount( InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(2) );
			FileManager.writeCoinCount(countOfHaveCoins);
		} else if( productId == "com.boxman.coinset4" ){
			AddCoinCount( InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(3) );
			FileManager.writeCoinCount(countOfHaveCoins);
		} else if( productId == "com.boxman.coinset5" ){
			AddCoinCount( InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(4) );
			FileManager.writeCoinCount(countOfHaveCoins);
		} else if( productId == "com.boxman.coinset6" ){
			AddCoinCount( InfoTable.GetCashItemCountWithSetNumber_IsStartIndex_0(5) );
			FileManager.writeCoinCount(countOfHaveCoins);
		}
		
		Debug.Log( "purchaseSucceededEvent: " + productId );
	}
	/// <summary>
	/// The cancelled, refunded, failed and restore handlers only log and change no state.
	/// </summary>
	void purchaseCancelledEvent( string productId )
	{
		Debug.Log( "purchaseCancelledEvent: " + productId );
	}
	void purchaseRefundedEvent( string productId )
	{
		Debug.Log( "purchaseRefundedEvent: " + productId );
	}
	void purchaseFailedEvent( string productId )
	{
		Debug.Log( "purchaseFailedEvent: " + productId );
	}
	void transactionsRestoredEvent()
	{
		Debug.Log( "transactionsRestoredEvent" );
	}
	void transactionRestoreFailedEvent( string error )
	{
		Debug.Log( "transactionRestoreFailedEvent: " + error );
	}
	//////////////////////
	/// GGP
	/////////////////////
	private void MyScoresLoaded( int a_StatusCode, List<GoogleLeaderboard> a_Leaderboards, List<GoogleLeaderboardScore> a_Scores, int a_MoreResultsIndex )
	{
		// Takes only the answer to the player-centered load that gameOver asks for.
		if( !isMyScoreLoading )
			return;
		// The flag is cleared before any other check, so only the first answer that arrives after
		// gameOver set it is taken here. Later answers, such as the top-ten list, fall through to
		// OnLeaderboardScoresLoaded instead. An empty or null score list still clears the flag and
		// then shows nothing.
		isMyScoreLoading = false;
		if( a_Scores == null || a_Scores.Count == 0 )
			return;
		Debug.Log( "Just receieved [" + a_Scores.Count + "] scores! My score is [" + a_Scores[0].GetDisplayScore() + "] with a rank of [" + a_Scores[0].GetDisplayRank() + "]" );
		
		// The first entry is treated as the player's own score, and its rank is cast to int for
		// the game over box.
		GoogleLeaderboardScore score_ = a_Scores[0];
		// The GameoverBox is looked up among the GUI object's children, so it must already exist.
		// gameOver creates it before it sends the request.
		GameoverBox gameOBox = cp_interfaceGUI.gameObject.GetComponentInChildren<GameoverBox>();
		gameOBox.ShowMyRanking((int)score_.GetRank());
	}
	/// <summary>
	/// Only logs the players. A null list ends the method after the status log.
	/// </summary>
	private void OnPlayersLoaded( int a_statusCode, List<GooglePlayer> _playerList )
	{
		Debug.Log("OnPlayersLoaded number:" + a_statusCode);
		if( _playerList == null )
			return;

		for(int i = 0; i<_playerList.Count; ++i){
			GooglePlayer player_ = _playerList[i];
			Debug.Log("PlayerLoaded Info : " + player_.GetDisplayName() + " : " + player_.GetPlayerId() );
		}
	}

	//이벤트핸들러
	private void OnSignInSucceeded()
	{
		// The sign-in handlers only log and change no state.
		Debug.Log("OnSignInSucceeded");


	}
		
	private void OnSignInFailed()
	{
		// Oh well...
		Debug.Log("OnSignInFailed");


	}
	
	private void OnSignedOut()
	{
		Debug.Log("OnSignedOut");

	}
	
	/// <summary>
	/// Builds one multi-line log string of name, developer and application id for each game. A null
	/// list logs only the count line.
	/// </summary>
	private void OnGamesLoaded( int a_StatusCode, List<GoogleGame> a_Games )
	{
		Debug.Log( "OnGamesLoaded with status [" + a_StatusCode + "], [" + ( a_Games == null ? 0 : a_Games.Count ) + "] games." );
		if( a_Games == null )
			return;
		
		string gamesStr = "Games:";
		foreach( GoogleGame game in a_Games )
		{
			gamesStr += "\n" + game.GetDisplayName() + " - " + game.GetDeveloperName() + " - " + game.GetApplicationId();
		}
		
		Debug.Log( gamesStr );
	}
	
	/// <summary>
	/// Fills the ranking board from a score list. It serves the top-ten request from gameOver and
	/// the reloads from PushedCheckboxFriends.
	/// </summary>
	private void OnLeaderboardScoresLoaded( int a_StatusCode, List<GoogleLeaderboard> a_Leaderboards, List<GoogleLeaderboardScore> a_Scores, int a_LoadMoreScoresIndex )
	{
		Debug.Log( "OnLeaderboardScoresLoaded with status [" + a_StatusCode + "], [" + ( a_Leaderboards == null ? 0 : a_Leaderboards.Count ) + "] leaderboards, and [" + ( a_Scores == null ? 0 : a_Scores.Count ) + "] scores. With load more scores index [" + a_LoadMoreScoresIndex + "]." );

		// Answers are ignored outside GameOver, so a list that arrives after gameContinue has
		// resumed play does nothing.
		if(share.stateOfGame != GlobalHeader.StateOfGame.GameOver){
			Debug.Log("스코어정보들을받아왔지만 게임오버상태가아니다" + share.stateOfGame);
			return;
		}
		// The player-centered answer is for MyScoresLoaded, not the board.
		if(isMyScoreLoading || a_Scores == null)
			return;
		// The board is emptied before it is filled, so reloading with the friends checkbox
		// replaces the entries instead of adding to them.
		cp_rankingBoard.gameObject.SetActive(true);
		cp_rankingBoard.DeleteAllRankInfo();
		foreach( GoogleLeaderboardScore score_info_ in a_Scores){
			Debug.Log(  "name : " + score_info_.GetScoreHolderDisplayName() + "  ranking : " + score_info_.GetDisplayRank());
			
			// Each entry is placed by its rank cast to int, with the holder's display name and
			// display score.
			cp_rankingBoard.SetUpRank((int)score_info_.GetRank(), score_info_.GetScoreHolderDisplayName(), score_info_.GetDisplayScore());
		}
		// Both slides pass ignoretimescale because gameOver has set Time.timeScale to 0. The board
		// moves to local x = 0 over 1 s while the game over box moves to x = -270 over 0.7 s.
		iTween.MoveTo(cp_rankingBoard.gameObject, iTween.Hash ("x", 0, "islocal", true, "time", 1, "ignoretimescale", true));
		GameObject gameOverBox = GameObject.FindWithTag ("GAMEOVERBOX");
		iTween.MoveTo(gameOverBox, iTween.Hash ("x", -270, "time",0.7f,"islocal",true,"ignoretimescale",true));
	}
	
	private void OnScoreSubmitted( int a_StatusCode, GoogleSubmitScoreResult a_SubmitScoreResult )
	{
		Debug.Log( "OnScoreSubmitted with status [" + a_StatusCode + "]." );
		
	}
	
	private void OnLeaderboardMetadataLoaded( int a_StatusCode, List<GoogleLeaderboard> a_Leaderboards )
	{
		Debug.Log( "OnLeaderboardMetadataLoaded with status [" + a_StatusCode + "], [" + ( a_Leaderboards == null ? 0 : a_Leaderboards.Count ) + "] leaderboards" );
		if( a_Leaderboards == null )
			return;
		
		string leaderboardsStr = "Leaderboards:";
		foreach( GoogleLeaderboard leaderboard in a_Leaderboards )
		{
			leaderboardsStr += "\n" + leaderboard.GetDisplayName() + " - " + leaderboard.GetLeaderboardId();
		}
		
		Debug.Log( leaderboardsStr );
	}
	
	private void OnAchievementUpdated( int a_StatusCode, string a_AchievementId )
	{
		Debug.Log( "OnAchievementUpdated with status [" + a_StatusCode + "], AchievementId [" + a_AchievementId + "]" );
		
	}
	
	private void OnAchievementsLoaded( int a_StatusCode, List<GoogleAchievement> a_Achievements )
	{
		Debug.Log( "OnAchievementsLoaded with status [" + a_StatusCode + "], [" + ( a_Achievements == null ? 0 : a_Achievements.Count ) + "] achievements" );
		if( a_Achievements == null )
			return;
		
		string achievementsStr = "Achievements:";
		foreach( GoogleAchievement achievement in a_Achievements )
		{
			achievementsStr += "\n" + achievement.GetAchievementId() + " - " + achievement.GetName() + " - " + achievement.GetDescription() + " - " + ( achievement.IsIncrementalAchievement() ? "Incremental" : "Standard" ) + " - ";
			// Hidden is tested first, so an achievement that is both hidden and unlocked is logged
			// as Hidden. One that matches none of the three states gets nothing after its last
			// separator.
			if( achievement.IsHidden() )
			{
				achievementsStr += "Hidden";
			}
			else if( achievement.IsUnlocked() )
			{
				achievementsStr += "Unlocked";
			}
			else if( achievement.IsRevealed() )
			{
				achievementsStr += "Revealed";
			}
		}
		
		Debug.Log( achievementsStr );
	}

	/// <summary>
	/// Runs before Start, so the saved kill totals and coin count are in place before Start shows
	/// the coins or any kill is counted.
	/// </summary>
	void Awake ()
	{
		share = MyShared.shared();
		monsterKillCountTotal = FileManager.readMonsterKillCount(); // 가지고있는 몬스터킬수를 가져온다 .
		bossKillCountTotal = FileManager.readBossKillCount();
		countOfHaveCoins = FileManager.readCoinCount();
	}

	/// <summary>
	/// Start runs as a coroutine. It prepares the stage and character, may show the first-stage
	/// start message for a few seconds, and only then calls gameStart. Until then the state stays
	/// Wait, so hits and movement input are ignored.
	/// </summary>
	IEnumerator Start ()
	{
		mainCamera = GameObject.FindWithTag("MainCamera");
		MyShared.shared().stateOfGame = GlobalHeader.StateOfGame.Wait;
		// 비정상종료 살리기 설정 . Play가시작되면 변경됨 . 
		FileManager.WriteUnusualPowerExitSetCheck(true);
		// 일단 실행부터하고 playing으로 들어가면  isbecause~ < 을 false로 바꾼다.
		if(share.isBecauseUnusualPowerExitProgressing)
		{
			// For a resumed run, the saved rotation count is restored here, before
			// NextStageBackgroundCreateAndGo reads the saved stage kind. Damage and the stage
			// order then continue where the run stopped.
			share.rotationStageCount = FileManager.ReadUnusualPowerExitRotationCount();
		}
		
		cp_touchControl.bombButton.SetActive(false);
		// The background is built before the character exists. The save that
		// NextStageBackgroundCreateAndGo schedules runs 3 s later, and
		// DataSaveForForUnusualPowerExit returns early if cp_character is still null.
		NextStageBackgroundCreateAndGo();
		character = Instantiate(Resources.Load("Prefabs/Characters/Character"), new Vector3(480, 320, DEPTH_CHARACTER), Quaternion.identity) as GameObject;
		cp_character = character.GetComponent<Character>();

		// The GUI is first filled from the new character's energy, level and experience.
		EnergyBarSet();
		cp_interfaceGUI.SetFirstCoinCount(countOfHaveCoins);
		cp_interfaceGUI.UpdateLevelLabel(cp_character.levelOfCharacter);
		UpdateExpBar(cp_character.expCurrentValue, cp_character.expNextLevelNeedValue);
		
		
		// The start message appears only on the first Forest stage of the first rotation, the same
		// test gameStart uses to keep the shop man away.
		if(MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Forest && MyShared.shared().rotationStageCount == 1)
		{
			GameObject message;
			if(share.isKorean) {
				message = Instantiate(Resources.Load("Prefabs/Messages/MessageWhenGameStart_kor"), new Vector3(0, 0, DEPTH_MESSAGE), Quaternion.identity) as GameObject;
			} else {
				message = Instantiate(Resources.Load("Prefabs/Messages/MessageWhenGameStart"), new Vector3(0, 0, DEPTH_MESSAGE), Quaternion.identity) as GameObject;
			}
			// The message stays for 3 s, then every UIPanel alpha is tweened to 0 over 1 s, and
			// the object is destroyed 0.5 s after that tween begins.
			yield return new WaitForSeconds(3f);
			foreach (UIPanel panel in message.GetComponentsInChildren<UIPanel>()) {
				Holoville.HOTween.HOTween.To(panel, 1.0f, new Holoville.HOTween.TweenParms().Prop("alpha", 0));
			}
			yield return new WaitForSeconds(0.5f);
			DestroyObject(message);
		}
		// 비정상 종료로 실시한게임이고 그당시 폭탄이 있었다면 폭탄을 넣어준다.
		if(share.isBecauseUnusualPowerExitProgressing && FileManager.ReadUnusualPowerExitIsHaveBomb())
		{
			// A run resumed with a saved bomb gets the button back and exactly one bomb.
			cp_touchControl.bombButton.SetActive(true);
			countOfBomb = 1;
		}
		// gameStart comes before the resume flag is cleared, so every read of the flag during
		// startup still sees true. Stage changes after this follow the normal cycle instead of the
		// saved stage.
		gameStart();
		share.isBecauseUnusualPowerExitProgressing = false;
	}
	void Update ()
	{
	
	}
	/// <summary>
	/// Starts or restarts a stage. It is called once from Start and again at the end of each
	/// gameClear. It switches to Play, enables touch input, sets the character moving and spawns a
	/// new pumping machine.
	/// </summary>
	public void gameStart ()
	{
		Debug.Log("GAME START!");
		MyShared.shared().stateOfGame = GlobalHeader.StateOfGame.Play;
		cp_touchControl.isAvailable = true;
		cp_character.startMoveCharacter();
		
		GameObject pumpingMachine = Instantiate(Resources.Load("Prefabs/PumpingMachine/PumpingMachine"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		isPumpingOperationing = true;
		// The shop man is skipped on the first Forest stage of rotation 1, the same condition that
		// shows the start message in Start.
		if(MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Forest && MyShared.shared().rotationStageCount == 1){
			// pass 도움말 튜토리얼이라서 
		} else {
			PumpingMachine pumpingManchineCp = pumpingMachine.GetComponent<PumpingMachine>();
			pumpingManchineCp.ShopManAppear();
			}		
	}
	/// <summary>
	/// Sets timeScale to 0, which also stops scaled-time Invoke calls and WaitForSeconds.
	/// gameResume sets it back to 1.
	/// </summary>
	public void gamePause ()
	{
		MyShared.shared().stateOfGame = GlobalHeader.StateOfGame.Pause;
		Time.timeScale = 0;
	}
	/// <summary>
	/// A coroutine, started as one by bossKill. Under GameClear it shows the clear letters for 3 s,
	/// then the coin box plane for 8 s, then switches the background and calls gameStart. During
	/// this time OnLeft, OnRight and OnJump still work, because they accept GameClear.
	/// </summary>
	public IEnumerator gameClear ()
	{
		MyShared.shared().stateOfGame = GlobalHeader.StateOfGame.GameClear;
		// 1 클리어 글씨. 
		Instantiate(Resources.Load("Prefabs/Effects/Effect_GameClearLetter"));
		yield return new WaitForSeconds(3);
		// coinbox
		Instantiate(Resources.Load("Prefabs/CoinBoxPlane/CoinBoxPlane"));
		yield return new WaitForSeconds(8);
		// NextStageBackgroundCreateAndGo removes the coin box plane, found by its tag, before it
		// picks the next stage.
		NextStageBackgroundCreateAndGo();
		gameStart();
	}
	public void gameResume ()
	{
		MyShared.shared().stateOfGame = GlobalHeader.StateOfGame.Play;
		Time.timeScale = 1;
	}
	/// <summary>
	/// gamePause runs first, so everything after this point happens with time stopped. The GameOver
	/// state set next keeps callback_FinishSlowTime from starting time again.
	/// </summary>
	public void gameOver ()
	{
		gamePause();
		// The abnormal-exit check is set true in Start and gameContinue, and false here and in
		// pushedTitleButton. That way it is true only while a run is under way.
		FileManager.WriteUnusualPowerExitSetCheck(false);
		share.stateOfGame = GlobalHeader.StateOfGame.GameOver;
		Debug.Log("GAME OVER!!!!!");
		cp_soundManagerBackground.BackgroundMusicStop();
		cp_soundManagerEffect.GameOver();
		FileManager.writeCoinCount(countOfHaveCoins);
		
		// The box is put under panelCenter, and its local scale and position are reset to 1 and
		// zero, so it sits in the middle of that panel whatever values the prefab holds.
		GameObject gameOverBoxObj = Instantiate(Resources.Load("Prefabs/GUI/GameoverBox")) as GameObject;
		gameOverBoxObj.transform.parent = cp_interfaceGUI.panelCenter.transform;
		gameOverBoxObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		gameOverBoxObj.transform.localPosition = Vector3.zero;

		GameoverBox gameoverBox = gameOverBoxObj.GetComponent<GameoverBox>();
		gameoverBox.SetCharacterMaxLevelAndCurrentLevel(FileManager.readCharacterMAXLevel(), cp_character.levelOfCharacter);
		
		FileManager.writeMonsterKillCount(monsterKillCountTotal);
		FileManager.writeBossKillCount(bossKillCountTotal);
		
		// Two requests go out only when signed in. isMyScoreLoading is set before the
		// player-centred one, so the first answer goes to MyScoresLoaded and the later top-ten
		// answer goes to OnLeaderboardScoresLoaded.
		if(GoogleGamesBinding.GetIsSignedIn())
		{
			isMyScoreLoading = true;
			GoogleGamesBinding.DoLoadPlayerCenteredScores("YOUR_LEADERBOARD_ID", GoogleGamesBinding.TimeSpan.ALL_TIME, GoogleGamesBinding.LeaderboardCollection.PUBLIC, 1, false);
		}
		
		if(GoogleGamesBinding.GetIsSignedIn())
		{
			GoogleGamesBinding.DoLoadTopScores("YOUR_LEADERBOARD_ID", GoogleGamesBinding.TimeSpan.ALL_TIME, GoogleGamesBinding.LeaderboardCollection.PUBLIC, 10, true);
		}
	}

	/// <summary>
	/// Revives the character after game over. It refills energy to energyMax in both the GUI and
	/// the character, marks the run as in progress again and resumes time. It then calls
	/// mujukBlinkStateWithTime(2) and restarts the play music.
	/// </summary>
	public void gameContinue ()
	{
		countOfContinueGame++;
		FileManager.WriteUnusualPowerExitSetCheck(true);
		share.isBecauseUnusualPowerExitProgressing = false;
		cp_interfaceGUI.SetEnergybar(cp_character.energyMax, cp_character.energyMax);
		cp_character.energyCurrent = cp_character.energyMax;
		gameResume();
		cp_character.mujukBlinkStateWithTime(2);
		// The ranking board goes back to local x = 730 and is hidden, so the next game over slides
		// it in from the same place.
		cp_rankingBoard.transform.localPosition = new Vector3(730, 0, 0);
		cp_rankingBoard.gameObject.SetActive(false);
		cp_soundManagerBackground.BackgroundMusicForGamePlay();
		Debug.Log("Continue Game!!!!");
	}
	/// <summary>
	/// Picks the next stage and swaps the background. On a resumed run it restores the saved stage
	/// kind. Otherwise it steps None → Forest → Snow → Desert → Machine → Mystery → Forest. Every
	/// branch ends by scheduling the resume save.
	/// </summary>
	public void NextStageBackgroundCreateAndGo()
	{
		GameObject coinBoxObj = GameObject.FindWithTag ("COINBOX_PLANE");
		if(coinBoxObj != null)
			Destroy(coinBoxObj);
		
		FileManager.writeCoinCount(countOfHaveCoins);
		cp_soundManagerBackground.BackgroundMusicForGamePlay();
		cp_soundManagerEffect.GameStartSound();
		MyShared share = MyShared.shared();
		
		if( share.isBecauseUnusualPowerExitProgressing == true ){
			// The stored integer is cast to StageKindOf. A value that matches none of the five
			// kinds sets no stage and creates no background.
			GlobalHeader.StageKindOf stageKindOf_ = (GlobalHeader.StageKindOf) FileManager.ReadUnusualPowerExitStageKinfOf();
			if( stageKindOf_ == GlobalHeader.StageKindOf.Forest){
				share.stageKindOf = GlobalHeader.StageKindOf.Forest;
				CreateBackground(GlobalHeader.StageKindOf.Forest, true);
			} else if ( stageKindOf_ == GlobalHeader.StageKindOf.Snow){
				share.stageKindOf = GlobalHeader.StageKindOf.Snow;
				CreateBackground(GlobalHeader.StageKindOf.Snow, true);
			} else if ( stageKindOf_ == GlobalHeader.StageKindOf.Desert){
				share.stageKindOf = GlobalHeader.StageKindOf.Desert;
				CreateBackground(GlobalHeader.StageKindOf.Desert, true);
			} else if ( stageKindOf_ == GlobalHeader.StageKindOf.Machine){
				share.stageKindOf = GlobalHeader.StageKindOf.Machine;
				CreateBackground(GlobalHeader.StageKindOf.Machine, true);
			} else if ( stageKindOf_ == GlobalHeader.StageKindOf.Mystery){
				share.stageKindOf = GlobalHeader.StageKindOf.Mystery;
				CreateBackground(GlobalHeader.StageKindOf.Mystery, true);
			}
		}
		else if(MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.None)
		{
			// The first stage of a fresh run is Forest with no fade. CreateBackground also turns
			// the fade off whenever there is no old background.
			share.stageKindOf = GlobalHeader.StageKindOf.Forest;
			CreateBackground(GlobalHeader.StageKindOf.Forest, false);
		}
		else if(MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Forest)
		{
			// Each step forward cross-fades from the old background to the new one over 2 s.
			share.stageKindOf = GlobalHeader.StageKindOf.Snow;
			CreateBackground(GlobalHeader.StageKindOf.Snow, true);
		}
		else if(MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Snow)
		{
			share.stageKindOf = GlobalHeader.StageKindOf.Desert;
			CreateBackground(GlobalHeader.StageKindOf.Desert, true);
		}
		else if(MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Desert)
		{
			share.stageKindOf = GlobalHeader.StageKindOf.Machine;
			CreateBackground(GlobalHeader.StageKindOf.Machine, true);
		}
		else if(MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Machine)
		{
			share.stageKindOf = GlobalHeader.StageKindOf.Mystery;
			CreateBackground(GlobalHeader.StageKindOf.Mystery, true);
		}
		else if(MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Mystery)
		{
			// Going past Mystery starts a new rotation. The damage methods multiply by the square
			// root of rotationStageCount, so rotation 4 doubles every hit, and the difficulty
			// message is shown.
			share.rotationStageCount++;
			share.stageKindOf = GlobalHeader.StageKindOf.Forest;
			CreateBackground(GlobalHeader.StageKindOf.Forest, true);
			Instantiate(Resources.Load("Prefabs/Messages/MessageDifficultyUp"), new Vector3(480, 480, - 100), Quaternion.identity) ;
		}
		// The save runs 3 s of scaled time later, so a pause before then delays it.
		Invoke("DataSaveForForUnusualPowerExit", 3);
	}
		
	/// <summary>
	/// Writes the character's level, experience, energy, kinds, weapon and spike shoes, together
	/// with the stage kind and rotation count. Start and NextStageBackgroundCreateAndGo read these
	/// back when resuming.
	/// </summary>
	public void DataSaveForForUnusualPowerExit()
	{
		if(cp_character == null || share == null)
			return;
		// For bombs, only whether any are held is saved, not how many.
		bool isHaveBomb = false;
		if(countOfBomb > 0)
			isHaveBomb = true;
		FileManager.WriteUnusualPowerExitWithDatas(cp_character.levelOfCharacter, cp_character.expNextLevelNeedValue, cp_character.expCurrentValue, cp_character.energyMax, cp_character.energyCurrent,
			cp_character.kindOf, cp_character.cp_box.kindOf, cp_character.weaponKindOf, share.stageKindOf, share.rotationStageCount, cp_character.isEquipSpikeShoes, isHaveBomb);
		InterfaceGUI.ShowCautionMessage("SAVED GAME");
	}

	/// <summary>
	/// Replaces backgroundObj with the prefab for _kindOf. With a fade, every tk2dSprite of the old
	/// background goes to alpha 0 over 2 s while the new one rises from alpha 0 to 1 over the same
	/// 2 s.
	/// </summary>
	public void CreateBackground (GlobalHeader.StageKindOf _kindOf, bool _isUseFadeIn)
	{
		// With no old background there is nothing to fade out, so the fade is turned off for the
		// new one as well.
		if(backgroundObj == null)
			_isUseFadeIn = false;
		
		float fadeTime = 2;
		if( _isUseFadeIn ){
			foreach( tk2dSprite backgroundTk2D in backgroundObj.GetComponentsInChildren<tk2dSprite>() ){
				Holoville.HOTween.HOTween.To(backgroundTk2D,fadeTime, "color", new Color(1,1,1,0) ).Play();
			}
			// The old object is destroyed after fadeTime, when its fade-out has finished.
			Destroy(backgroundObj, fadeTime);
		} else{
			Destroy(backgroundObj);
		}
		if(_kindOf == GlobalHeader.StageKindOf.Forest){
			backgroundObj = Instantiate(Resources.Load("Prefabs/Backgrounds/Background_Forest")) as GameObject;
		}else if(_kindOf == GlobalHeader.StageKindOf.Snow){
			backgroundObj = Instantiate(Resources.Load("Prefabs/Backgrounds/Background_Snow")) as GameObject;
		}else if(_kindOf == GlobalHeader.StageKindOf.Desert){
			backgroundObj = Instantiate(Resources.Load("Prefabs/Backgrounds/Background_Desert")) as GameObject;	
		}
		else if(_kindOf == GlobalHeader.StageKindOf.Machine){
			// The Machine stage uses the Background_Iron prefab.
			backgroundObj = Instantiate(Resources.Load("Prefabs/Backgrounds/Background_Iron")) as GameObject;
		}
		else if(_kindOf == GlobalHeader.StageKindOf.Mystery){
			backgroundObj = Instantiate(Resources.Load("Prefabs/Backgrounds/Background_Mystery")) as GameObject;
		}
		
		// New sprites are set to transparent before the tween, so the new background fades in
		// instead of showing at once.
		if( _isUseFadeIn ){
			foreach( tk2dSprite backgroundTk2D in backgroundObj.GetComponentsInChildren<tk2dSprite>() ){
				backgroundTk2D.color = new Color(1,1,1,0);
				Holoville.HOTween.HOTween.To(backgroundTk2D,fadeTime, "color", new Color(1,1,1,1) ).Play();
			}
		}
	}
	
	/// <summary>
	/// Starts a 15 s fever. It raises the music pitch to 1.6, shows the fever flag and speeds up
	/// the character. monsterKill doubles the base experience while isFeverTime is set. A call
	/// during a fever returns at once, so the 15 s timer is never restarted.
	/// </summary>
	public void ApplyFeverTime ()
	{
		if (isFeverTime) {
			return;
		}
		cp_soundManagerBackground.audio.pitch = 1.6f;
		InterfaceGUI.ShowCautionMessage("SPEED X 2\nEXP X 2");
		isFeverTime = true;
		// Invoke counts scaled time, so the fever lasts longer in real time while the game is
		// paused or slowed.
		Invoke("Callback_FinishFeverTime", 15);
		feverFlagObj.SetActive(true);
		feverFlagObj.animation.Play();
		cp_character.SpeedUpBecauseFever();
	}
	
	/// <summary>
	/// Undoes ApplyFeverTime: the pitch goes back to 1, the flag is hidden and the character's
	/// speed returns to normal.
	/// </summary>
	void Callback_FinishFeverTime ()
	{
		cp_soundManagerBackground.audio.pitch = 1;
		isFeverTime = false;
		feverFlagObj.SetActive(false);
		cp_character.SpeedNormalForFeverTime();
	}
	/// <summary>
	/// While isEnergyShieldUsing is set, every receiveAttack method takes damage from the shield
	/// bar instead of energy. OnShieldBarChanged calls ShieldEnergyDisable when that bar reaches 0.
	/// </summary>
	public void ShieldEnergyEnable ()
	{
		cp_character.isEnergyShieldUsing = true;
		cp_interfaceGUI.ShieldBarEnable();
	}
	public void ShieldEnergyDisable ()
	{
		cp_character.isEnergyShieldUsing = false;
		cp_interfaceGUI.ShieldBarDisable();
	}
	
	//
	// Character Interact Method
	//
	public void receiveAttackFromMonster (GameObject _monsterObj)
	{
		// Hits count only in Play. During BossReady, Pause, GameClear and GameOver the character
		// takes no damage and gets no knockback.
		if (share.stateOfGame != GlobalHeader.StateOfGame.Play) {
			return;
		}
		cp_soundManagerEffect.CharacterReceiveDamage();
		
		Monster monsterCp = _monsterObj.GetComponent<Monster>();
		// The character is knocked away from the side the monster is on.
		if(_monsterObj.transform.position.x < character.transform.position.x) {
			cp_character.bounceRightUpper(true , 1, 0.6f, 0.6f);
		}else{
			cp_character.bounceLeftUpper(true , 1, 0.6f, 0.6f);
		}
		// Defence removes tenths of the attack. With attackPower 100 and defence 3 this is 100 −
		// 0.3 × 100 = 70, cast to int.
		int damage = (int) (monsterCp.attackPower - ((cp_character.defence / 10.0f) * monsterCp.attackPower));
		// The damage grows with the square root of the rotation: rotation 1 leaves 70, and
		// rotation 2 gives (int)(70 × 1.414…) = 98.
		damage = (int)(damage * Mathf.Sqrt(share.rotationStageCount));
		// With the shield on, energyCurrent is left untouched and only the shield bar drops.
		if(cp_character.isEnergyShieldUsing){
			cp_interfaceGUI.MinusShieldBar(damage);
		} else{
			cp_character.energyCurrent -= damage;
			cp_interfaceGUI.MinusEnergy(damage);
			}
		// Shows the damage as red text 60 units above the character.
		cp_interfaceGUI.EffectLetterForAppearAndUpAndFadeOut("-" + damage, cp_character.transform.position.x, cp_character.transform.position.y + 60 , new Color(1, 0, 0, 1), 1);
		//카메라 흔들 . 
		Hashtable table_ = new Hashtable();
		// The camera shakes by 7 units on x and y for 0.3 s, ignoring timeScale so it still shakes
		// while time is slowed.
		table_.Add("x",7);
		table_.Add("y",7);
		table_.Add("time",0.3f);
		table_.Add("ignoretimescale", true);
		iTween.ShakePosition(mainCamera, table_);
		
		// 진동 
		if(MyShared.shared().isVibrateUse)
			Handheld.Vibrate();
		
	}

	/// <summary>
	/// Damage from a monster shield is a fixed share of the character's own energyMax and does not
	/// depend on the monster.
	/// </summary>
	public void receiveAttackFromMonsterShield (GameObject _monsterShield)
	{
		if (share.stateOfGame != GlobalHeader.StateOfGame.Play) {
			return;
		}
		cp_soundManagerEffect.CharacterReceiveDamage();
		Shield shield_ = _monsterShield.GetComponent<Shield>();
		// A PlantzShield always pushes the character to the right. Other shields push it away from
		// the shield's side.
		if(shield_.kindOf == GlobalHeader.ShieldKindOf.PlantzShield){
			cp_character.bounceRightUpper(true, 0.7f, 0.8f, 0.7f);
		}
		else if(_monsterShield.transform.position.x < character.transform.position.x) {
			cp_character.bounceRightUpper(true, 0.7f, 0.8f, 0.7f);
		}else{
			cp_character.bounceLeftUpper(true, 0.7f, 0.8f, 0.7f);
		}
		// 15 % of energyMax, reduced by defence: energyMax 200 and defence 2 give 30 − 0.2 × 30 =
		// 24, before the rotation factor.
		int damage = (int) ( (cp_character.energyMax * 0.15f) - ((cp_character.defence / 10.0f) * (cp_character.energyMax * 0.15f)) );
		damage = (int)(damage * Mathf.Sqrt(share.rotationStageCount));
		if(cp_character.isEnergyShieldUsing){
			cp_interfaceGUI.MinusShieldBar(damage);
		} else{
			cp_character.energyCurrent -= damage;
			cp_interfaceGUI.MinusEnergy(damage);
		}
		cp_interfaceGUI.EffectLetterForAppearAndUpAndFadeOut("-" + damage, cp_character.transform.position.x, cp_character.transform.position.y + 60 , new Color(1, 0, 0, 1), 1);
		//카메라 흔들 . 
		Hashtable tableCamera = new Hashtable();
		tableCamera.Add("x",7);
		tableCamera.Add("y",7);
		tableCamera.Add("time",0.3f);
		tableCamera.Add("ignoretimescale", true);
		iTween.ShakePosition(mainCamera, tableCamera);
		
		// 진동 
		if(MyShared.shared().isVibrateUse)
			Handheld.Vibrate();
	}

	/// <summary>
	/// Obstacles work like shields, but take 20 % of energyMax.
	/// </summary>
	public void receiveAttackFromObstacle (GameObject _obstacleObj)
	{
		if (share.stateOfGame != GlobalHeader.StateOfGame.Play) {
			return;
		}
		cp_soundManagerEffect.CharacterReceiveDamage();
		if(_obstacleObj.transform.position.x < character.transform.position.x) {
			cp_character.bounceRightUpper(true, 1, 0.6f, 0.6f);
		}else{
			cp_character.bounceLeftUpper(true , 1, 0.6f, 0.6f);
		}
		// With energyMax 200 and defence 0 this gives 40, and with defence 5 it gives 20, before
		// the rotation factor.
		int damage = (int)( (cp_character.energyMax * 0.2f) - ((cp_character.defence / 10.0f) * (cp_character.energyMax * 0.2f)) );
		damage = (int)(damage * Mathf.Sqrt(share.rotationStageCount));
		if(cp_character.isEnergyShieldUsing ){
			cp_interfaceGUI.MinusShieldBar(damage);
		} else{
			cp_character.energyCurrent -= damage;
			cp_interfaceGUI.MinusEnergy(damage);
		}
		cp_interfaceGUI.EffectLetterForAppearAndUpAndFadeOut("-" + damage, cp_character.transform.position.x, cp_character.transform.position.y + 60 , new Color(1, 0, 0, 1), 1);
		//카메라 흔들 . 
		Hashtable tableCamera = new Hashtable();
		tableCamera.Add("x",7);
		tableCamera.Add("y",7);
		tableCamera.Add("time",0.3f);
		tableCamera.Add("ignoretimescale", true);
		iTween.ShakePosition(mainCamera, tableCamera);
		
		// 진동 
		if(MyShared.shared().isVibrateUse)
			Handheld.Vibrate();
	}
	

	/// <summary>
	/// Bullet damage comes from the bullet's own attackPower.
	/// </summary>
	public void receiveAttackFromBullet (GameObject _bulletObj)
	{
		if (share.stateOfGame != GlobalHeader.StateOfGame.Play) {
			return;
		}
		cp_soundManagerEffect.CharacterReceiveDamage();
		Bullet bulletCp = _bulletObj.GetComponent<Bullet>();
		// A Seed bullet always knocks the character to the right, with a stronger bounce than
		// other bullets.
		if(bulletCp.kindOf == GlobalHeader.BulletKindOf.Seed){
			cp_character.bounceRightUpper(true, 0.8f, 0.8f, 0.8f);
		} else if(_bulletObj.transform.position.x < character.transform.position.x) {
			cp_character.bounceRightUpper(true, 0.7f, 0.7f, 0.7f);
		}else{
			cp_character.bounceLeftUpper(true, 0.7f, 0.7f, 0.7f);
		}
		int damage = (int) (bulletCp.attackPower - ((cp_character.defence / 10.0f) * bulletCp.attackPower));
		damage = (int)(damage * Mathf.Sqrt(share.rotationStageCount));
		if(cp_character.isEnergyShieldUsing){
			cp_interfaceGUI.MinusShieldBar(damage);
		} else{
			cp_character.energyCurrent -= damage;
			cp_interfaceGUI.MinusEnergy(damage);
		}
		cp_interfaceGUI.EffectLetterForAppearAndUpAndFadeOut("-" + damage, cp_character.transform.position.x, cp_character.transform.position.y + 60 , new Color(1, 0, 0, 1), 1);
		//카메라 흔들 . 
		Hashtable tableCamera = new Hashtable();
		tableCamera.Add("x",7);
		tableCamera.Add("y",7);
		tableCamera.Add("time",0.3f);
		tableCamera.Add("ignoretimescale", true);
		iTween.ShakePosition(mainCamera, tableCamera);
		
		// 진동 
		if(MyShared.shared().isVibrateUse)
			Handheld.Vibrate();
	}
	
	/// <summary>
	/// Boss contact uses the boss's attackPower and the strongest knockback of the receiveAttack
	/// methods.
	/// </summary>
	public void receiveAttackFromBoss (GameObject _bossObj)
	{
		if (share.stateOfGame != GlobalHeader.StateOfGame.Play) {
			return;
		}
		cp_soundManagerEffect.CharacterReceiveDamage();
		Boss bossCp = _bossObj.GetComponent<Boss>();
		Debug.Log("Receive Damage From Boss : " + bossCp.kindOf);
		if(_bossObj.transform.position.x < character.transform.position.x) {
			cp_character.bounceRightUpper(true, 1, 1, 1);
		}else{
			cp_character.bounceLeftUpper(true, 1, 1, 1);
		}
		// With attackPower 50 and defence 4: 50 − 0.4 × 50 = 30, then × √rotation.
		int damage = (int) (bossCp.attackPower - ((cp_character.defence / 10.0f) * bossCp.attackPower));
		
		damage = (int)(damage * Mathf.Sqrt(share.rotationStageCount));  //제곱근을 곱함 .   
		
		if(cp_character.isEnergyShieldUsing){
			cp_interfaceGUI.MinusShieldBar(damage);
		} else{
			cp_character.energyCurrent -= damage;
			cp_interfaceGUI.MinusEnergy(damage);
		}
		cp_interfaceGUI.EffectLetterForAppearAndUpAndFadeOut("-" + damage, cp_character.transform.position.x, cp_character.transform.position.y + 60 , new Color(1, 0, 0, 1), 1);
		//카메라 흔들 . 
		Hashtable tableCamera = new Hashtable();
		tableCamera.Add("x",7);
		tableCamera.Add("y",7);
		tableCamera.Add("time",0.3f);
		tableCamera.Add("ignoretimescale", true);
		iTween.ShakePosition(mainCamera, tableCamera);
		
		// 진동 
		if(MyShared.shared().isVibrateUse)
			Handheld.Vibrate();
	}

	/// <summary>
	/// Called from OnExpBarChanged when the bar is full. It raises the level by one, resets
	/// experience, adds 20 to energyMax and refills energy, records the maximum level, submits the
	/// level as a leaderboard score and briefly slows time.
	/// </summary>
	public void levelUpCharacter ()
	{
		cp_soundManagerEffect.LevelUp();
		cp_character.levelOfCharacter ++;
		// The mission call is made only at the moment the level becomes exactly 8.
		if(cp_character.levelOfCharacter == 8){
			GiftizBinding.missionComplete();
		}
		// The requirement for the new level is looked up with levelOfCharacter + 1 passed to
		// InfoTable.GetNextNeedExp.
		int nextLevelNeedExpValue = InfoTable.GetNextNeedExp(cp_character.levelOfCharacter + 1);
		cp_character.expNextLevelNeedValue = nextLevelNeedExpValue;
		// Experience starts again at 0. monsterKill caps experience at the requirement, so there
		// is never any excess to carry over.
		cp_character.expCurrentValue = 0;
		UpdateExpBar(0, cp_character.expNextLevelNeedValue);
		cp_interfaceGUI.UpdateLevelLabel(cp_character.levelOfCharacter);
		Instantiate(Resources.Load("Prefabs/Effects/Effect_Levelup"), new Vector3(character.transform.position.x, character.transform.position.y - 50 , DEPTH_EFFECT), Quaternion.Euler(90, 0, 0));
		// For example, energyMax 100 becomes 120, and energy is refilled to 120.
		cp_character.energyMax = cp_character.energyMax + 20;
		cp_character.energyCurrent = cp_character.energyMax;
		EnergyBarSet();
		
		cp_interfaceGUI.EffectLetterForAppearAndUpAndFadeOut("LEVEL [00FF00]UP!" , cp_character.transform.position.x, cp_character.transform.position.y + 70 , new Color(1,1,0,1), 1.2f);
		FileManager.writeCharacterMAXLevel(cp_character.levelOfCharacter);
		GoogleGamesBinding.DoSubmitScoreImmediate("YOUR_LEADERBOARD_ID", cp_character.levelOfCharacter);
		// 슬로우 . 
		if(Time.timeScale == 1){
			Time.timeScale = 0.1f;
			Invoke("callback_FinishSlowTime", 0.05f);
		}
		
	}
	
	
	/// <summary>
	/// Ends a slowdown started by levelUpCharacter or bossKill. It leaves timeScale alone in Pause
	/// or GameOver, so the slowdown cannot restart a stopped game.
	/// </summary>
	public void callback_FinishSlowTime ()
	{   
		if(share.stateOfGame == GlobalHeader.StateOfGame.Pause || share.stateOfGame == GlobalHeader.StateOfGame.GameOver)
			return;
		Time.timeScale = 1;
		
	}
	
	//////// Monster /////////
	public void monsterHit (GameObject _monsterObj) // 몬스터 타격시. (한대맞고 몬스터가 에너지가 남아있을때)
	{
		// monsterHit forwards straight to monsterKill, so every hit that comes through here kills
		// the monster.
		monsterKill(_monsterObj);
	}
	
	
	/// <summary>
	/// Handles one kill: it counts it, may drop a coin and an item, updates the combo and fever,
	/// adds experience and removes the monster. monsterHit, the lightning item, the swarm, bombs
	/// and bossKill all lead here.
	/// </summary>
	public void monsterKill (GameObject _monsterObj) // 몬스터 사망
	{
		monsterKillCountTotal ++;
		monsterKillCountOneGame ++;
		// Achievements unlock only when the total is exactly 1000, 3000 or 10000, so each one
		// fires once as the count passes it.
		if(monsterKillCountTotal == 1000)
		{
			GoogleGamesBinding.DoUnlockAchievement("YOUR_ACHIEVEMENT_ID_1"); // 1000마리 죽이기
		} else if(monsterKillCountTotal == 3000){
			GoogleGamesBinding.DoUnlockAchievement("YOUR_ACHIEVEMENT_ID_2"); // 3000마리 죽이기
		} else if(monsterKillCountTotal == 10000){
			GoogleGamesBinding.DoUnlockAchievement("YOUR_ACHIEVEMENT_ID_3"); // 10000마리 죽이기
		}
		
		Monster monsterCp = _monsterObj.GetComponent<Monster>();		
		cp_soundManagerEffect.MonsterKill();
		
		// Random.Range(0, 2) on ints returns 0 or 1, so half of all kills drop a coin near the
		// monster's x.
		if(Random.Range(0, 2) == 0){ // 2분의 1확률로 코인을 먹을수 있따.
			int rewardCoin = Random.Range(0,50);
			GameObject coinObj = Instantiate(Resources.Load("Prefabs/Coin/Coin"), new Vector3(_monsterObj.transform.position.x + Random.Range( -20, 20 ), GlobalHeader.GLOBAL_POS_HORIZONTAL_LINE, DEPTH_COIN), Quaternion.identity) as GameObject;
			// rewardCoin is 0 to 49: a 1 in 50 chance of setting 5 coins and 1 in 50 of setting
			// 10. Any other value sends no SetCoinCount, so the coin keeps its own count.
			if(rewardCoin == 0){
				coinObj.SendMessage("SetCoinCount", 5);
			} else if( rewardCoin == 1){
				coinObj.SendMessage("SetCoinCount",10);
			}
		}
		
		// Values 0, 1 and 2 out of 0 to 69 give the energy, swarm and lightning items, each with a
		// chance of 1 in 70. Any other value drops nothing.
		int rewardInstanceItem = Random.Range(0, 70);
		string instanceItemPath = null;
		if( rewardInstanceItem == 0 ){
			instanceItemPath = "Prefabs/InstanceItems/InstanceItem_Energy";
		} else if (rewardInstanceItem == 1){
			instanceItemPath = "Prefabs/InstanceItems/InstanceItem_Swarm";
		} else if (rewardInstanceItem == 2){
			instanceItemPath = "Prefabs/InstanceItems/InstanceItem_Lightning";
		}
			
		if(instanceItemPath != null){
			Instantiate(Resources.Load(instanceItemPath), new Vector3(_monsterObj.transform.position.x, GlobalHeader.GLOBAL_POS_HORIZONTAL_LINE, DEPTH_INSTANCEITEM), Quaternion.identity);	
		}
		
		
		
		
		
		// 콤보카운트 
		CancelInvoke("TimeLimitCallback_ComboApplying");
		
		// The first kill only opens the window and leaves comboCount at 0. Kills within 3 s of
		// each other then count 1, 2, 3 and so on. For kills at 0, 1 and 2 s the count goes 0, 1,
		// 2, and a kill at 6 s (after the reset at 5 s) opens a new window.
		if(isComboApplying)
		{
			comboCount++;
			if(comboMaxCount < comboCount)
			{
				comboMaxCount = comboCount;
			}
			Invoke("TimeLimitCallback_ComboApplying", comboCanApplyTimeInterval);
			
			Color letterColor = new Color(1,1,1,1);
			// Colour by size: yellow below 10, green from 10 to 19, red from 20.
			if(comboCount < 10){
				letterColor = new Color(1,1,0,1);
			} else if( comboCount < 20){
				letterColor = new Color(0,1,0,1);
			} else {
				letterColor = new Color (1,0,0,1);
			}
			cp_interfaceGUI.Effect_ComboLetter(comboCount + " [FFFFFF]COMBO", letterColor, 1);
			// Fever starts at combo 20, 40, 60 and so on. A multiple reached while a fever is
			// already running is ignored by ApplyFeverTime.
			if(comboCount % 20 == 0)
			{
				ApplyFeverTime();
			}
				
		} else{
			Invoke("TimeLimitCallback_ComboApplying", comboCanApplyTimeInterval);
			isComboApplying = true;
		}
				
		// From combo 2 on, the combo count is added as bonus experience. For example, rewardExp 5
		// at combo 3 gives 5 + 3 = 8, or 5 + 5 + 3 = 13 during a fever.
		if(comboCount >= 2)
		{
			int rewardMoreExpValue = comboCount;
			if(isFeverTime){
				cp_character.expCurrentValue += monsterCp.rewardExp + monsterCp.rewardExp + rewardMoreExpValue;
				
			} else{
				cp_character.expCurrentValue += monsterCp.rewardExp + rewardMoreExpValue;
			}
			// Experience is capped at the requirement, so the bar stops at exactly full and
			// anything above it is lost.
			if(cp_character.expCurrentValue >= cp_character.expNextLevelNeedValue){
				cp_character.expCurrentValue = cp_character.expNextLevelNeedValue;
			}
			if(isFeverTime){
				cp_interfaceGUI.Effect_ExpLetter("EXP " + monsterCp.rewardExp+ " [00FF00]+" + monsterCp.rewardExp + " [00FF00]+" +  rewardMoreExpValue, new Color(1,1,0,1), 1);	
			} else {
				cp_interfaceGUI.Effect_ExpLetter("EXP " + monsterCp.rewardExp+ " [00FF00]+" + rewardMoreExpValue, new Color(1,1,0,1), 1);		
			}
		}else {
			if(isFeverTime){
				cp_character.expCurrentValue += monsterCp.rewardExp + monsterCp.rewardExp;
				
			} else{
				cp_character.expCurrentValue += monsterCp.rewardExp;
			}
			if(cp_character.expCurrentValue >= cp_character.expNextLevelNeedValue){
				cp_character.expCurrentValue = cp_character.expNextLevelNeedValue;
			}
			if(isFeverTime){
				cp_interfaceGUI.Effect_ExpLetter("EXP " + monsterCp.rewardExp + " [00FF00]+" + monsterCp.rewardExp , new Color(1,1,0,1), 1);				
			} else {
				cp_interfaceGUI.Effect_ExpLetter("EXP " + monsterCp.rewardExp, new Color(1,1,0,1), 1);		
			}
		}
		UpdateExpBar(cp_character.expCurrentValue, cp_character.expNextLevelNeedValue); // Exp Bar 갱신.
		
		
		// The kill effect is placed 10 units above the monster and destroyed after 5 s.
		GameObject effect = Instantiate( prefab_EffectMonsterKill.gameObject , new Vector3(_monsterObj.transform.position.x, _monsterObj.transform.position.y + 10, -270) , Quaternion.Euler(270,0,0)) as GameObject;
		effect.SetActive(true);
		Destroy(effect, 5);
		// Deactivating the monster first removes it from FindGameObjectsWithTag at once, so the
		// all-monsters check and the lightning item stop seeing it before it is destroyed 0.1 s
		// later.
		_monsterObj.SetActive(false);	
		Destroy(_monsterObj, 0.1f);					
	}
	/// <summary>
	/// Runs 3 s after the last kill and closes the combo window.
	/// </summary>
	void TimeLimitCallback_ComboApplying ()
	{
		isComboApplying = false;
		comboCount = 0;
		
	}
	
	
	//////////// Boss Method //////////////
	public IEnumerator bossReady (GlobalHeader.BossKindOf _kindOfBoss)
	{
		// A coroutine started by SchedulerCheckAllMonsterDeath. It walks the character to x = 680,
		// spawns the boss for the given kind, waits out the boss's entrance and then returns to
		// Play, moving the same way as before.
		cp_soundManagerEffect.Alarm();
		cp_soundManagerBackground.BackgroundMusicForBoss();
		
		// BossReady blocks damage and movement input until the entrance is over.
		MyShared.shared().stateOfGame = GlobalHeader.StateOfGame.BossReady;
		InterfaceGUI.ShowCautionMessage("[FF0000]B O S S !");
		float velocity = 350.0f;
		
		cp_character.cautionMarkObj.SetActive(true);
		
		// The character moves at 350 units per second. From x = 330, distance is 350 and the walk
		// takes 1 s. From x = 900, distance is −220 and it takes about 0.63 s.
		float distance = 680 - character.transform.position.x; // 680 은 캐릭터가 중앙에서 멈출수있는 x 최대값이다. 보스보다 앞에서 있게한다.
		Character.DirectionCharacter seeDirection = Character.DirectionCharacter.Right;
		float timeOfDuration = Mathf.Abs(distance / velocity);
		// leftMove or rightMove is called so the recorded direction matches the walk. Then the
		// direction is set to Stop so the character's own movement stays out of the tween.
		if(distance <= 0) {
			cp_character.leftMove();
			seeDirection = cp_character.direction;
		} else {
			cp_character.rightMove();
			seeDirection = cp_character.direction;
		}
		cp_character.direction = Character.DirectionCharacter.Stop;
		Hashtable hash = new Hashtable();
		hash.Add("x", distance);
		hash.Add("time", timeOfDuration);
		hash.Add("easetype", iTween.EaseType.linear);
		iTween.MoveBy(character, hash);
		yield return new WaitForSeconds(timeOfDuration);
		character.animation.CrossFade("anim_character_onehand_rest");
		cp_character.cautionMarkObj.SetActive(false);
		
		// 보스에 따라서 등장 모션을 다르게 해야한다.
		if(_kindOfBoss == GlobalHeader.BossKindOf.Snow)
		{
			// Each boss has its own spawn position and entrance time: Snow waits 9 s, Plantz 4 s,
			// Desert 3 s, and Machine and Mystery 10 s. A kind not listed spawns nothing and goes
			// straight on.
			Instantiate(Resources.Load("Prefabs/Boss/SnowBoss"), new Vector3(144, GlobalHeader.GLOBAL_POS_HORIZONTAL_LINE, DEPTH_BOSS), Quaternion.identity);
			yield return new WaitForSeconds(9);
			
		} else if(_kindOfBoss == GlobalHeader.BossKindOf.Plantz) {
			Instantiate(Resources.Load("Prefabs/Boss/PlantzBoss"), new Vector3(80, GlobalHeader.GLOBAL_POS_HORIZONTAL_LINE, DEPTH_BOSS), Quaternion.identity);
			yield return new WaitForSeconds(4);
			
		} else if(_kindOfBoss == GlobalHeader.BossKindOf.Desert)
		{
			Instantiate(Resources.Load("Prefabs/Boss/DesertBoss"), new Vector3(80, GlobalHeader.GLOBAL_POS_HORIZONTAL_LINE, DEPTH_BOSS), Quaternion.identity);
			yield return new WaitForSeconds(3);
			
		} else if(_kindOfBoss == GlobalHeader.BossKindOf.Machine)
		{
			Instantiate(Resources.Load("Prefabs/Boss/MachineBoss"), new Vector3(80, GlobalHeader.GLOBAL_POS_HORIZONTAL_LINE, DEPTH_BOSS ), Quaternion.identity);
			yield return new WaitForSeconds(10);
			
		} else if(_kindOfBoss == GlobalHeader.BossKindOf.Mystery)
		{
			Instantiate(Resources.Load("Prefabs/Boss/MysteryBoss"), new Vector3(0, 0, DEPTH_BOSS ), Quaternion.identity);
			yield return new WaitForSeconds(10);
			
		}
		
		// Movement resumes in the direction used for the walk to x = 680.
		if(seeDirection == Character.DirectionCharacter.Left){
			cp_character.leftMove();
		}else{
			cp_character.rightMove();
		}
		MyShared.shared().stateOfGame = GlobalHeader.StateOfGame.Play;
		
	}
	
	
	/// 보스 방어력을 1깐다. 보스에게 타격을 입혔을 때. 
	public void bossHit (GameObject _bossObj)
	{
		// Each hit lowers the boss's remaining defence by one. When it reaches 0 or less, the boss
		// is killed.
		Boss bossCp = _bossObj.GetComponent<Boss>();
		bossCp.countOfRemainDefence--;
		bossCp.receiveAttack();
		cp_soundManagerEffect.MonsterKill();
		GameObject effect;
		// The hit effect appears 30 units in front of the character, on the side it is facing.
		if(cp_character.direction == Character.DirectionCharacter.Left){
			effect = Instantiate( prefab_EffectMonsterKill.gameObject , new Vector3(cp_character.transform.position.x - 30, cp_character.transform.position.y, -270) , Quaternion.Euler(270,0,0)) as GameObject;
		}else{
			effect = Instantiate( prefab_EffectMonsterKill.gameObject , new Vector3(cp_character.transform.position.x + 30, cp_character.transform.position.y, -270) , Quaternion.Euler(270,0,0)) as GameObject;
		}
		effect.SetActive(true);
		Destroy(effect, 5);
		
		// 보스 방어력이 0이면 보스죽임.
		if(bossCp.countOfRemainDefence <= 0){
			// bossKill destroys the boss and starts the gameClear coroutine.
			bossKill(_bossObj);
			gameClear();
		}
	}
	/// <summary>
	/// Counts the boss kill, clears the field, plays a death effect, destroys the boss, slows time
	/// and starts gameClear.
	/// </summary>
	public void bossKill (GameObject _bossObj) //보스 사망.
	{
		Debug.Log("Boss Kill!!!!!");
		bossKillCountTotal++;
		bossKillCountOneGame ++;
		// Achievements fire only when the boss total is exactly 5 or exactly 1000.
		if(bossKillCountTotal == 5){
			GoogleGamesBinding.DoUnlockAchievement("YOUR_ACHIEVEMENT_ID_4");
		} else if( bossKillCountTotal == 1000){
			GoogleGamesBinding.DoUnlockAchievement("YOUR_ACHIEVEMENT_ID_5");
		}
		
		// 몬스터 순식간에 다 죽이기 .
		foreach(GameObject monster_ in GameObject.FindGameObjectsWithTag("MONSTER")){
			// Remaining monsters are killed through monsterHit at their root object, so they still
			// count toward the kill total and the combo, give experience and may drop coins and
			// items.
			Transform rootTransForm = monster_.transform.root;
			monsterHit(rootTransForm.gameObject);
		}
		// 장애물 깨트시키기.
		foreach(GameObject obstacle_ in GameObject.FindGameObjectsWithTag("OBSTACLE")){
			// Obstacles are destroyed at their root object.
			Transform rootTransForm = obstacle_.transform.root;
			Destroy(rootTransForm.gameObject);
		}
		
		Boss bossCp = _bossObj.GetComponent<Boss>();
		// Plantz, Snow, Desert and Machine all use the same death effect prefab, each with its own
		// offset, destroyed after 10 s. A Mystery boss gets no death effect.
		if(bossCp.kindOf == GlobalHeader.BossKindOf.Plantz)
		{
			GameObject bossDeathEffect = Instantiate(Resources.Load("Prefabs/Effects/Effect_PlantzBossDeath"), _bossObj.transform.position + new Vector3(0, 20 , -150), Quaternion.Euler(-90, 0, 0)) as GameObject;
			Destroy(bossDeathEffect, 10);
		} else if(bossCp.kindOf == GlobalHeader.BossKindOf.Snow)
		{
			GameObject bossDeathEffect = Instantiate(Resources.Load("Prefabs/Effects/Effect_PlantzBossDeath"),  _bossObj.transform.position + new Vector3(-40, -70 , -150), Quaternion.Euler(-90, 0, 0)) as GameObject;
			Destroy(bossDeathEffect, 10);
		} else if(bossCp.kindOf == GlobalHeader.BossKindOf.Desert)
		{
			GameObject bossDeathEffect = Instantiate(Resources.Load("Prefabs/Effects/Effect_PlantzBossDeath"),  _bossObj.transform.position + new Vector3(0 , -30, -150), Quaternion.Euler(-90, 0, 0)) as GameObject;
			Destroy(bossDeathEffect, 10);
		} else if(bossCp.kindOf == GlobalHeader.BossKindOf.Machine)
		{
			GameObject bossDeathEffect = Instantiate(Resources.Load("Prefabs/Effects/Effect_PlantzBossDeath"),  _bossObj.transform.position + new Vector3(0 , -30, -150), Quaternion.Euler(-90, 0, 0)) as GameObject;
			Destroy(bossDeathEffect, 10);
		}
		Destroy(_bossObj);
		// Time runs at 0.1, and the 0.2 s Invoke counts scaled time, so the slowdown lasts about 2
		// s of real time.
		Time.timeScale = 0.1f;
		Invoke("callback_FinishSlowTime",0.2f);
		
		StartCoroutine("gameClear");
	}
	
	
	
	////////////// Item Method //////////////
	public void EatCoin (GameObject _coinObj) // 코인을 먹었을 때.
	{
		cp_soundManagerEffect.EatCoin();
		// The count is read from the Coin component on the collider's root, and the whole root
		// object is removed.
		Coin coinCp = _coinObj.transform.root.GetComponent<Coin>();
		int getCoinCount = coinCp.countOfCoinContain;
		AddCoinCount(getCoinCount); 
		Destroy(_coinObj.transform.root.gameObject);
	}
	
	////////////////////

	
	public void EnergyBarSet () ////캐릭터의 최대체력최소체력을 보고 슬라이더를 조정한다.
	{
		// The energy bar is set from the character's current energyMax and energyCurrent.
		cp_interfaceGUI.SetEnergybar(cp_character.energyMax, cp_character.energyCurrent);
	}
	
	////////////////////
	public void AddCoinCount (int _coinCount)
	{
		// Only updates the in-memory total and the label. Persisting it is left to the callers and
		// save points.
		countOfHaveCoins += _coinCount;
		cp_interfaceGUI.UpdateCoinCount();
	}
	public void SpendCoinCount (int _spendCcoinCount)
	{
		// Along with the in-memory total, the spent amount is passed to
		// FileManager.spendCoinCount.
		countOfHaveCoins -= _spendCcoinCount;
		FileManager.spendCoinCount(_spendCcoinCount);
		cp_interfaceGUI.UpdateCoinCount();
		
	}

	public void AddEnergy (int _amount)
	{
		// Energy is capped at energyMax, but InterfaceGUI.AddEnergy still receives the amount as
		// given.
		cp_character.energyCurrent += _amount;
		if(cp_character.energyCurrent > cp_character.energyMax)
		{
			cp_character.energyCurrent = cp_character.energyMax;
		}
		cp_interfaceGUI.AddEnergy(_amount);
	}
	/////////////////
	
	
	public void UpdateExpBar (int currentValue, int maxValue)
	{
		
		cp_interfaceGUI.SetExpBarWithCurrentValueAndMaxValue(currentValue, maxValue);
		
		
	}
	
	
	
	
	/////////// Button Method ////////////
	public void OnLeft ()
	{
		// Movement is blocked while the character is stunned and allowed only in Play or
		// GameClear. The command reaches the character by message name.
		if (cp_character.stateOfCharacter == Character.StateOfCharacter.Stun) {
			return;
		}
		if (MyShared.shared().stateOfGame != GlobalHeader.StateOfGame.Play 
			&& MyShared.shared().stateOfGame != GlobalHeader.StateOfGame.GameClear) {
			return;
		}
		character.SendMessage("leftMove");
	}
	public void OnRight ()
	{
		if (cp_character.stateOfCharacter == Character.StateOfCharacter.Stun) {
			return;
		}
		if (MyShared.shared().stateOfGame != GlobalHeader.StateOfGame.Play 
			&& MyShared.shared().stateOfGame != GlobalHeader.StateOfGame.GameClear) {
			return;
		}
		character.SendMessage("rightMove");
	}
	public void OnJump ()
	{
		if (cp_character.stateOfCharacter == Character.StateOfCharacter.Stun) {
			return;
		}
		if (MyShared.shared().stateOfGame != GlobalHeader.StateOfGame.Play 
			&& MyShared.shared().stateOfGame != GlobalHeader.StateOfGame.GameClear) {
			return;
		}
		character.SendMessage("jumpping"); 
	}
	
	
	/// <summary>
	/// A coroutine that works only in Play and while the character is not stunned. It spends one
	/// bomb, kills every MONSTER through monsterHit, removes obstacles and bullets, and then plays
	/// 12 lightning strikes.
	/// </summary>
	public IEnumerator OnBomb ()
	{
		if( MyShared.shared().stateOfGame == GlobalHeader.StateOfGame.Play ){
			if( cp_character.stateOfCharacter == Character.StateOfCharacter.Stun){
				yield break;
			} else {
				//카메라 흔들 . 
				GameObject camera = GameObject.FindWithTag("MainCamera");
				iTween.ShakePosition(camera, iTween.Hash("x",20, "y", 20, "time", 1.5f, "easetype", iTween.EaseType.linear)); 
				
				// The button is hidden when the count reaches exactly 0.
				countOfBomb--;
				if(countOfBomb == 0){
					cp_touchControl.bombButton.SetActive(false);
				}
				Debug.Log("BOMB PUSHED!!!!");
				foreach(GameObject monsterObj in GameObject.FindGameObjectsWithTag("MONSTER")){
					Transform rootTransform = monsterObj.transform.root;
					monsterHit(rootTransform.gameObject);
				}
				
				// Obstacles and bullets are deactivated at once and destroyed 0.1 s later.
				foreach (GameObject obstacleObj in GameObject.FindGameObjectsWithTag("OBSTACLE")) {
					obstacleObj.SetActive(false);
					Destroy(obstacleObj, 0.1f);
				}
				foreach (GameObject bulletObj in GameObject.FindGameObjectsWithTag("BULLET")) {
					bulletObj.SetActive(false);
					Destroy(bulletObj, 0.1f);
				}	
				
				
				// There are 12 strikes at random x from 30 to 929, each 0 to 0.2 s apart in scaled
				// time.
				for(int i =0; i < 12; i++){
					Instantiate(Resources.Load("Prefabs/Effects/Effect_Thunder"), new Vector3(Random.Range(30, 930), GlobalHeader.GLOBAL_POS_HORIZONTAL_LINE, DEPTH_EFFECT), Quaternion.Euler(90, 0 , 0 ));	
					cp_soundManagerEffect.Bomb();
					yield return new WaitForSeconds(Random.Range(0,0.2f));
				}
			}
		}
	}
	
	
	
	
	
	
	
	/////////// Interact Method /////////////
	public void OnCharacterCollisionWithMonster (GameObject _monster)
	{
		// The OnCharacterCollision methods route a contact to the matching damage or pickup
		// handler.
		receiveAttackFromMonster(_monster);
	}
	public void OnCharacterCollisionWithCoin (GameObject _coinObj)
	{
		EatCoin(_coinObj);
	}
	public void OnCharacterCollisionWithMonsterShield (GameObject _monsterShield)
	{
		receiveAttackFromMonsterShield(_monsterShield);
	}
	public void OnCharacterCollisionWithShopMan (GameObject _shopman)
	{
		// The shop man is hidden, and this manager's object is passed to OpenShopInGame.
		_shopman.SetActive(false);
		cp_interfaceGUI.OpenShopInGame(gameObject);
		cp_soundManagerEffect.WindowOpen();
	}
	public void OnCharacterCollisionWithObstacles (GameObject _obstacleObj)
	{
		receiveAttackFromObstacle(_obstacleObj);
	}
	public void OnCharacterCollisionWithBullet (GameObject _bulletObj)
	{
		receiveAttackFromBullet(_bulletObj);
	}
	public void OnCharacterCollisionWithBoss (GameObject _bossObj)
	{
		receiveAttackFromBoss(_bossObj);
	}
	public void OnCharacterCollisionWithInstanceItem (GameObject _instanceItemObj)
	{
		// Applies an instance item by its kind and then destroys the item object.
		cp_soundManagerEffect.InstanceItemEat();
		InstanceItem instanceItemCp = _instanceItemObj.GetComponent<InstanceItem>();
		if( instanceItemCp.kindOf == InstanceItem.InstanceItemKindOf.Energy){
			// Energy items restore 20 % of energyMax. With energyMax 150 that is 30, shown as
			// green text and capped by AddEnergy.
			int getEnergyValue = (int) (cp_character.energyMax * 0.2f);
			cp_interfaceGUI.EffectLetterForAppearAndUpAndFadeOut("[33FF33]+" + getEnergyValue, cp_character.transform.position.x, cp_character.transform.position.y + 60 , new Color(1, 0, 0, 1), 1);
			AddEnergy(getEnergyValue);
		} else if( instanceItemCp.kindOf == InstanceItem.InstanceItemKindOf.Lightning){
			// Lightning strikes the first active MONSTER it finds, by its root object, and kills
			// it. If none is active, only the item is used up.
			GameObject intersectMonster = null;
			foreach(GameObject monsterObj in GameObject.FindGameObjectsWithTag("MONSTER")){
				if(monsterObj.activeSelf)
				{
					intersectMonster = monsterObj.transform.root.gameObject;
					break;
				}
			}
			if(intersectMonster != null)
			{
				Instantiate(Resources.Load("Prefabs/Effects/Effect_Thunder"), new Vector3(intersectMonster.transform.position.x, GlobalHeader.GLOBAL_POS_HORIZONTAL_LINE, DEPTH_EFFECT), Quaternion.Euler(90, 0, 0));
				cp_soundManagerEffect.Bomb();
				monsterKill(intersectMonster);
			}
		} else if(instanceItemCp.kindOf == InstanceItem.InstanceItemKindOf.Swarm){
			// The swarm effect is spawned at the item's x. Monsters it touches reach
			// OnSwarmCollisionWithMonster and die.
			Instantiate(Resources.Load("Prefabs/Effects/Effect_Swarm"), new Vector3(_instanceItemObj.transform.position.x, 275 , -3), Quaternion.identity);
		}
		Destroy(_instanceItemObj);
	}
	public void OnSpikeShoesCollisionWithMonster (GameObject _monster)
	{
		// Spike shoes hurt only while the character is in the air and not in the MujukBlink state.
		if(cp_character.jumpState == Character.JumpState.Ground || cp_character.stateOfCharacter == Character.StateOfCharacter.MujukBlink)
			return;
		Monster monsterCp = _monster.GetComponent<Monster>();
		Debug.Log("GM>Spike shoes : Monster Collision!" + monsterCp.kindOf);
		// The character bounces away from the monster, and the hit is then handled by monsterHit.
		if(character.transform.position.x < _monster.transform.position.x) {
			cp_character.bounceLeftUpper(false, 0.5f, 0.3f, 0.8f);
		}else{
			cp_character.bounceRightUpper(false, 0.5f, 0.3f, 0.8f);
		}
		monsterHit(_monster);
	}
	public void OnSpikeShoesCollisionWithBoss (GameObject _bossObj)
	{
		if(cp_character.jumpState == Character.JumpState.Ground || cp_character.stateOfCharacter == Character.StateOfCharacter.MujukBlink)
			return;
		// The same air-only rule applies to bosses, with a higher bounce. Each stomp lowers the
		// boss's defence through bossHit.
		if(character.transform.position.x < _bossObj.transform.position.x) {
			cp_character.bounceLeftUpper(false, 0.5f, 1f, 1.4f);
		}else{
			cp_character.bounceRightUpper(false, 0.5f, 1f, 1.4f);
		}
		bossHit(_bossObj);
				
				
				
	}
	public void OnWeaponCollisionWithMonster (GameObject _monster)
	{
		// A weapon touching a monster kills it through monsterHit.
		monsterHit(_monster);
	}
	public void OnWeaponCollisionWithMonsterShield (GameObject _monsterShield)
	{
		// A weapon hitting a shield does no damage. It bounces the character, and for a
		// PlantzShield the bounce is always to the right.
		cp_soundManagerEffect.CollisionShieldAndWeapon();
		Shield shieldCp = _monsterShield.GetComponent<Shield>();
		if(shieldCp.kindOf == GlobalHeader.ShieldKindOf.PlantzShield){
			cp_character.bounceRightUpper(false, 0.4f, 0.4f, 0.4f);
		}
		else if(character.transform.position.x < _monsterShield.transform.position.x) {
			
				cp_character.bounceLeftUpper(false, 0.6f, 0.8f, 0.6f);
				// If the shield's root has a rigidbody, it is pushed 20000 units of force away
				// from the character along x.
				if(_monsterShield.transform.root.rigidbody)
					_monsterShield.transform.root.rigidbody.AddForce(20000f, 0.0f, 0.0f);
			
		}else{
			
				cp_character.bounceRightUpper(false, 0.6f, 0.8f, 0.6f);
				if(_monsterShield.transform.root.rigidbody)
					_monsterShield.transform.root.rigidbody.AddForce(-20000f, 0.0f, 0.0f);
			
		}
		
	}
	public void OnWeaponCollisionWithBoss (GameObject _bossObj)
	{
		// A weapon touching the boss lowers its defence through bossHit.
		Boss bossCp = _bossObj.GetComponent<Boss>();
		Debug.Log("GM>Weapon : Boss Collision!" + bossCp.kindOf);
		bossHit(_bossObj);
	}
	
	
	
	/////////////////////
	public void OnEnergyBarChanged (float _rate)
	{
		// At 0 % or below the game ends. gameOver sets GameOver, so later hits are ignored.
		float percent =	_rate * 100;
		if(percent <= 0)
		{
			Debug.Log( "에너지가 0이되어서 게임오버이다!  percent :" + percent);
			gameOver();
		}
	}
	public void OnExpBarChanged (float _rate)
	{
		// A full bar (rate 1.0) levels up the character. The cap in monsterKill makes the bar
		// reach exactly full.
		float percent =	_rate *100;
		if(percent >= 100)
		{
			levelUpCharacter();
		}
	}
	public void OnShieldBarChanged (float _rate)
	{
		// The shield switches off only when its bar is exactly 0.
		if(_rate == 0){
			ShieldEnergyDisable();
		}
	}
	
	
	
	////////// etc
	public void pushedPauseButton ()
	{
		// Ignored after game over. In any state other than Play it only plays the click sound.
		if( MyShared.shared().stateOfGame == GlobalHeader.StateOfGame.GameOver)
			return;
		cp_soundManagerEffect.ButtonClick1();
		if(MyShared.shared().stateOfGame == GlobalHeader.StateOfGame.Play) {
			gamePause();
			// The pause box is placed in the centre panel, with local scale and position reset
			// like the game over box.
			GameObject gamePauseBoxObj = Instantiate(Resources.Load("Prefabs/GUI/GamePauseBox")) as GameObject;
			gamePauseBoxObj.transform.parent = cp_interfaceGUI.panelCenter.transform;
			gamePauseBoxObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			gamePauseBoxObj.transform.localPosition = Vector3.zero;
		}
	}
	/// <summary>
	/// Saves the totals and coins, clears the slowdown or pause, and resets the shared stage,
	/// rotation, weapon and state before reloading the game scene. The new scene's
	/// NextStageBackgroundCreateAndGo then starts again at Forest, rotation 1.
	/// </summary>
	public void pushedRestartButton ()
	{
		
		cp_soundManagerEffect.ButtonClick1();
		FileManager.writeMonsterKillCount( monsterKillCountTotal );
		FileManager.writeBossKillCount( bossKillCountTotal );
		FileManager.writeCoinCount(countOfHaveCoins);
		Time.timeScale = 1;
		MyShared.shared().rotationStageCount = 1;
		MyShared.shared().stageKindOf = GlobalHeader.StageKindOf.None;
		MyShared.shared().weaponKindOf = GlobalHeader.WeaponKindOf.Hand;
		MyShared.shared().stateOfGame = GlobalHeader.StateOfGame.Wait;
		Application.LoadLevel("GameScene1");
	}
	/// <summary>
	/// Does the same reset as restart, and also clears the abnormal-exit check, then loads the
	/// title scene.
	/// </summary>
	public void pushedTitleButton ()
	{
		cp_soundManagerEffect.ButtonClick1();
		FileManager.writeMonsterKillCount( monsterKillCountTotal );
		FileManager.writeBossKillCount( bossKillCountTotal );
		MyShared.shared().rotationStageCount = 1;
		MyShared.shared().stageKindOf = GlobalHeader.StageKindOf.None;
		MyShared.shared().weaponKindOf = GlobalHeader.WeaponKindOf.Hand;
		MyShared.shared().stateOfGame = GlobalHeader.StateOfGame.Wait;
		Time.timeScale = 1;
		FileManager.WriteUnusualPowerExitSetCheck(false);
		FileManager.writeCoinCount(countOfHaveCoins);
		Application.LoadLevel("TitleScene");
	}
	public void pushedCloseButtonForPauseBox ()
	{
		gameResume();
		cp_soundManagerEffect.ButtonClick1();

		// The pause box is found by tag and destroyed only if it exists.
		GameObject gamePauseBox = GameObject.FindWithTag("GAMEPAUSEBOX");
		if(gamePauseBox) {
			Destroy (gamePauseBox);
		}
		
		
	}
	public void pushedContinueGame ()
	{
		cp_soundManagerEffect.ButtonClick1();
		// gameContinue does the actual revive.
		gameContinue();
		
	}
	public void OnSnowBossJumpAttackFinish ()
	{
		// The snow boss's landing stuns the character only if it is on the ground. The camera
		// shakes either way.
		if(cp_character.jumpState == Character.JumpState.Ground){
			cp_character.stun();
		}
		iTween.ShakePosition(mainCamera, new Vector3(5, 10, 0), 0.4f);
	}
	public void OnDesertBossJumpAttackFinish ()
	{
		if(cp_character.jumpState == Character.JumpState.Ground){
			cp_character.stun();
		}
	}
	/// <summary>
	/// Charges the shop price through SpendCoinCount and then grants the bought item. Weapons
	/// replace the character's weapon, a bomb adds to countOfBomb, and the potions, shield and
	/// spike shoes call their matching methods.
	/// </summary>
	public void delegate_ShopInGameManager_SuccessBuyItem (GlobalHeader.ItemShopInGameKindOf _kindOf)
	{
		Debug.Log("SUCCESS!!!!!!! BUY ITEM : " + _kindOf);
		int itemPrice = InfoTable.GetItemPriceShopInGame(_kindOf);
		SpendCoinCount(itemPrice);
		
		if(_kindOf == GlobalHeader.ItemShopInGameKindOf.CutterKnife){
			cp_character.SetWeaponWithKindOf(GlobalHeader.WeaponKindOf.CutterKnife);
		} else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.Hammer){
			cp_character.SetWeaponWithKindOf(GlobalHeader.WeaponKindOf.Hammer);
		} else if( _kindOf == GlobalHeader.ItemShopInGameKindOf.Pung){
			cp_character.SetWeaponWithKindOf(GlobalHeader.WeaponKindOf.Pung);
		} else if( _kindOf ==  GlobalHeader.ItemShopInGameKindOf.Parru){
			cp_character.SetWeaponWithKindOf(GlobalHeader.WeaponKindOf.Paru);
		} else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.GoldBat){
			cp_character.SetWeaponWithKindOf(GlobalHeader.WeaponKindOf.GoldBat);
		} else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.Chicken){
			cp_character.SetWeaponWithKindOf(GlobalHeader.WeaponKindOf.Chicken);
		} else if( _kindOf == GlobalHeader.ItemShopInGameKindOf.Bomb){
			cp_touchControl.bombButton.SetActive(true);
			countOfBomb++;
		} else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.EnergyPortion){
			// The huge amount, capped by AddEnergy, refills energy to energyMax.
			AddEnergy(9999999);
		} else if( _kindOf == GlobalHeader.ItemShopInGameKindOf.SpeedPortion){
			cp_character.SpeedUpBecauseSpeedPortion();
		} else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.EnergyShield){
			ShieldEnergyEnable();
		} else if(_kindOf == GlobalHeader.ItemShopInGameKindOf.SpikeShoes){
			cp_character.SetSpikeShoes();
		}
	}
	public void PumpingDelegateWhenFinishPumping ()
	{ 
		Debug.Log ("Pumping END!!!");
		isPumpingOperationing = false;
		// After pumping ends, the all-monsters check runs every second, starting 1 s from now.
		InvokeRepeating ("SchedulerCheckAllMonsterDeath", 1, 1);
	}
	public void OnSwarmCollisionWithMonster (GameObject monsterObj)
	{
		monsterKill(monsterObj);
	}
	public void PushedCheckboxFriends ()
	{
		if(GoogleGamesBinding.GetIsSignedIn())
		{
			// Reloads the top ten from friends or from the public board, as the checkbox says. The
			// answer fills the board through OnLeaderboardScoresLoaded while in GameOver.
			if( cp_rankingBoard.cp_checkBox.isChecked )
			{
				GoogleGamesBinding.DoLoadTopScores("YOUR_LEADERBOARD_ID", GoogleGamesBinding.TimeSpan.ALL_TIME, GoogleGamesBinding.LeaderboardCollection.FRIENDS, 10, true);
			}
			else
			{
				GoogleGamesBinding.DoLoadTopScores("YOUR_LEADERBOARD_ID", GoogleGamesBinding.TimeSpan.ALL_TIME, GoogleGamesBinding.LeaderboardCollection.PUBLIC, 10, true);
			}
		}
	}
	public void PushedRankingButton ()
	{
		GoogleGamesBinding.DoShowAllLeaderboards();
	}
	void SchedulerCheckAllMonsterDeath ()
	{ Debug.Log(GameObject.FindGameObjectsWithTag("MONSTER").GetLength(0));
		// Only active MONSTER objects are counted. When none are left, the repeating check is
		// cancelled so it fires only once, and the stage's boss is started: Forest gets Plantz,
		// and each other stage gets the boss of the same name.
		if(GameObject.FindGameObjectsWithTag("MONSTER").GetLength(0) == 0){ 
			Debug.Log("All Monsters DEATH!!!!!!!!");
			CancelInvoke("SchedulerCheckAllMonsterDeath"); 
			if(MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Forest)
			{
				StartCoroutine("bossReady", GlobalHeader.BossKindOf.Plantz);
			} else if(MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Snow)
			{
				StartCoroutine("bossReady", GlobalHeader.BossKindOf.Snow);
			} else if (MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Desert)
			{
				StartCoroutine("bossReady", GlobalHeader.BossKindOf.Desert);
				} else if (MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Machine)
				{
					StartCoroutine("bossReady", GlobalHeader.BossKindOf.Machine);
				} else if (MyShared.shared().stageKindOf == GlobalHeader.StageKindOf.Mystery)
				{
					StartCoroutine("bossReady", GlobalHeader.BossKindOf.Mystery);
				}
			}
		}
		/// <summary>
		/// Finds the manager by the GAMEMANAGER tag. It returns null when no such object exists.
		/// </summary>
		public static GameManager GetGameManager_cp ()
		{
			GameObject gameMangerObj = GameObject.FindWithTag("GAMEMANAGER");
			if( gameMangerObj == null ){
				return null;
			} 
			GameManager gameMangerCp = gameMangerObj.GetComponent<GameManager>();
			return gameMangerCp;
		}


		void OnApplicationPause (bool pause)
		{
			// The coin count is saved both when the app is paused and when it resumes.
			FileManager.writeCoinCount(countOfHaveCoins);
			Debug.Log("Game Manager >>> BACKGROUD MODE? : " + pause );
		}
		void OnApplicationQuit () {
			FileManager.writeCoinCount(countOfHaveCoins);
		}

}
