// Stand-ins for the game's native plugins, plain replacements written from the game's calls; each logs its calls:
// - Android billing (IABAndroid, IABAndroidManager): a purchase answers unpaid (purchaseFailedEvent); only a test's
//   own call to IABAndroid.SucceedNextPurchaseForTest makes the next one raise purchaseSucceededEvent.
// - Android device dialogs and toasts (EtceteraAndroid, EtceteraAndroidManager): toasts, the email composer and the
//   review request are logged; a shown alert or review request waits for the player's `answer`.
// - Google Play Games sign-in and leaderboards (GoogleGamesBinding, GoogleGamesManager, Google* data): a local
//   player signs in, submitted scores are kept in memory and the load calls answer with them, ranked.
// - Ads and rewards (AdMobAndroid, AdMobAndroidManager, AdBuddizBinding, GiftizBinding).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class IABAndroid
{
	static bool succeedNext;
	public static void init(string publicKey) { Debug.Log("[billing] init"); }
	/// <summary>
	/// The answer comes inside this call, before it returns, and no store screen is shown. The real
	/// billing plugin opens the Google Play purchase flow and raises its event later.
	/// </summary>
	public static void purchaseProduct(string productId)
	{
		Debug.Log("[billing] purchaseProduct " + productId);
		if (succeedNext) { succeedNext = false; IABAndroidManager.Answer(true, productId); }
		else IABAndroidManager.Answer(false, "unpaid: " + productId);
	}
	public static void stopBillingService() { Debug.Log("[billing] stopBillingService"); }
	/// <summary>For tests only: the next purchase succeeds.</summary>
	public static void SucceedNextPurchaseForTest() { succeedNext = true; }
}

public static class IABAndroidManager
{
	/// <summary>
	/// Only purchaseSucceededEvent and purchaseFailedEvent are ever raised in this stub. The other
	/// events here have no code that fires them.
	/// </summary>
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<string> purchaseRefundedEvent;
	public static event Action<string, string> purchaseSignatureVerifiedEvent;
	public static event Action<string> transactionRestoreFailedEvent;
	public static event Action transactionsRestoredEvent;
	internal static void Answer(bool paid, string value)
	{
		Action<string> e = paid ? purchaseSucceededEvent : purchaseFailedEvent;
		if (e != null) e(value);
	}
}

public static class EtceteraAndroid
{
	public static string Showing { get; private set; }
	/// <summary>
	/// This only logs, and nothing appears on screen. On a device this shows an Android toast.
	/// </summary>
	public static void showToast(string text, bool useShortDuration) { Debug.Log("[toast] " + text); }
	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML) { Debug.Log("[email] to " + toAddress + " subject " + subject); }
	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Debug.Log("[alert] " + title + ": " + message + " [" + positiveButton + "/" + negativeButton + "]");
		Showing = "alert";
	}
	public static void askForReviewNow(string title, string message, bool isAmazonAppStore)
	{
		Debug.Log("[review] " + title + ": " + message + " [RATE/LATER/NEVER]");
		Showing = "review";
	}
	/// <summary>What the user taps on the dialog that is showing.</summary>
	public static void Answer(string button)
	{
		string dialog = Showing;
		Showing = null;
		if (dialog == "alert") { if (EtceteraAndroidManager.alertButtonClickedEvent != null) EtceteraAndroidManager.alertButtonClickedEvent(button); }
		else if (dialog == "review")
		{
			Action e = button == "RATE" ? EtceteraAndroidManager.askForReviewWillOpenMarketEvent
				: button == "NEVER" ? EtceteraAndroidManager.askForReviewDontAskAgainEvent : EtceteraAndroidManager.askForReviewRemindMeLaterEvent;
			if (e != null) e();
		}
		else Debug.Log("[dialog] none is showing");
	}
}

public static class EtceteraAndroidManager
{
	public static Action<string> alertButtonClickedEvent;
	public static Action askForReviewWillOpenMarketEvent;
	public static Action askForReviewRemindMeLaterEvent;
	public static Action askForReviewDontAskAgainEvent;
}

public class GooglePlayer
{
	readonly string id, displayName;
	public GooglePlayer(string id, string displayName) { this.id = id; this.displayName = displayName; }
	public string GetPlayerId() { return id; }
	public string GetDisplayName() { return displayName; }
}

public class GoogleLeaderboard
{
	readonly string id;
	public GoogleLeaderboard(string id) { this.id = id; }
	public string GetLeaderboardId() { return id; }
	/// <summary>
	/// This returns the leaderboard id, where Google Play Games gives the leaderboard's title.
	/// </summary>
	public string GetDisplayName() { return id; }
}

public class GoogleLeaderboardScore
{
	readonly GooglePlayer player; readonly long score, rank, time;
	public GoogleLeaderboardScore(GooglePlayer player, long score, long rank, long time) { this.player = player; this.score = score; this.rank = rank; this.time = time; }
	public long GetRank() { return rank; }
	public string GetDisplayRank() { return rank.ToString(); }
	public string GetDisplayScore() { return score.ToString(); }
	public string GetScoreHolderDisplayName() { return player.GetDisplayName(); }
	public long GetTimestampMillis() { return time; }
}

public class GoogleGame
{
	public string GetApplicationId() { return "local"; }
	public string GetDisplayName() { return "local"; }
	public string GetDeveloperName() { return "local"; }
}

public class GoogleAchievement
{
	readonly string id; readonly bool unlocked;
	public GoogleAchievement(string id, bool unlocked) { this.id = id; this.unlocked = unlocked; }
	public string GetAchievementId() { return id; }
	public string GetName() { return id; }
	public string GetDescription() { return id; }
	public bool IsHidden() { return false; }
	public bool IsIncrementalAchievement() { return false; }
	public bool IsRevealed() { return true; }
	public bool IsUnlocked() { return unlocked; }
}

public class GoogleSubmitScoreResult
{
	public class Result
	{
		readonly long score; readonly bool newBest;
		public Result(long score, bool newBest) { this.score = score; this.newBest = newBest; }
		public string GetFormattedScore() { return score.ToString(); }
		public bool GetNewBest() { return newBest; }
	}
	readonly string leaderboardId, playerId; readonly Result result;
	public GoogleSubmitScoreResult(string leaderboardId, string playerId, Result result) { this.leaderboardId = leaderboardId; this.playerId = playerId; this.result = result; }
	public string GetLeaderboardId() { return leaderboardId; }
	public string GetPlayerId() { return playerId; }
	public Result GetScoreResult(GoogleGamesBinding.TimeSpan a_TimeSpan) { return result; }
}

public static class GoogleGamesManager
{
	public static event Action OnSignInSucceeded;
	public static event Action OnSignInFailed;
	public static event Action OnSignedOut;
	public static event Action<int, List<GoogleGame>> OnGamesLoaded;
	public static event Action<int, List<GooglePlayer>> OnPlayersLoaded;
	public static event Action<int, List<GoogleLeaderboard>, List<GoogleLeaderboardScore>, int> OnLeaderboardScoresLoaded;
	public static event Action<int, GoogleSubmitScoreResult> OnScoreSubmitted;
	public static event Action<int, List<GoogleLeaderboard>> OnLeaderboardMetadataLoaded;
	public static event Action<int, string> OnAchievementUpdated;
	public static event Action<int, List<GoogleAchievement>> OnAchievementsLoaded;

	internal static void SignedIn() { if (OnSignInSucceeded != null) OnSignInSucceeded(); }
	internal static void ScoresLoaded(string id, List<GoogleLeaderboardScore> scores)
	{
		if (OnLeaderboardScoresLoaded != null) OnLeaderboardScoresLoaded(0, new List<GoogleLeaderboard> { new GoogleLeaderboard(id) }, scores, 0);
	}
	internal static void ScoreSubmitted(GoogleSubmitScoreResult r) { if (OnScoreSubmitted != null) OnScoreSubmitted(0, r); }
	internal static void AchievementUpdated(string id) { if (OnAchievementUpdated != null) OnAchievementUpdated(0, id); }
}

public static class GoogleGamesBinding
{
	public enum TimeSpan { DAILY, WEEKLY, ALL_TIME }
	public enum LeaderboardCollection { PUBLIC, FRIENDS }

	static readonly GooglePlayer me = new GooglePlayer("local_player", "Player");
	static bool signedIn;
	static readonly Dictionary<string, long> best = new Dictionary<string, long>();

	public static bool GetIsSignedIn() { return signedIn; }
	/// <summary>
	/// Sign-in succeeds at once with no account screen, and OnSignInSucceeded is raised inside the
	/// call. Google Play Games shows its own sign-in UI and can fail. OnSignInFailed is never
	/// raised here.
	/// </summary>
	public static void DoSignIn() { Debug.Log("[games] sign in"); signedIn = true; GoogleGamesManager.SignedIn(); }
	/// <summary>Signs the local player out and forgets the scores (a fresh device).</summary>
	public static void Reset() { signedIn = false; best.Clear(); }
	public static void DoShowAllLeaderboards() { Debug.Log("[games] show all leaderboards"); }
	public static void DoShowAllAchievements() { Debug.Log("[games] show all achievements"); }
	public static void DoUnlockAchievement(string a_AchievementId)
	{
		Debug.Log("[games] unlock achievement " + a_AchievementId);
		GoogleGamesManager.AchievementUpdated(a_AchievementId);
	}
	public static void DoSubmitScoreImmediate(string a_LeaderboardId, long a_Score)
	{
		Debug.Log("[games] submit score " + a_Score + " to " + a_LeaderboardId);
		long old;
		bool newBest = !best.TryGetValue(a_LeaderboardId, out old) || a_Score > old;
		if (newBest) best[a_LeaderboardId] = a_Score;
		GoogleGamesManager.ScoreSubmitted(new GoogleSubmitScoreResult(a_LeaderboardId, me.GetPlayerId(), new GoogleSubmitScoreResult.Result(best[a_LeaderboardId], newBest)));
	}
	/// <summary>
	/// This lists at most the local player's best score, at rank 1, whatever the time span or
	/// collection asked for. Real leaderboards also rank other players.
	/// </summary>
	static List<GoogleLeaderboardScore> Ranked(string id, int max)
	{
		List<GoogleLeaderboardScore> list = new List<GoogleLeaderboardScore>();
		long score;
		if (best.TryGetValue(id, out score) && max > 0) list.Add(new GoogleLeaderboardScore(me, score, 1, 0));
		return list;
	}
	public static void DoLoadTopScores(string a_LeaderboardId, TimeSpan a_TimeSpan, LeaderboardCollection a_LeaderboardCollection, int a_MaxResults, bool a_ForceReload = false)
	{
		Debug.Log("[games] load top scores of " + a_LeaderboardId + " (" + a_LeaderboardCollection + ")");
		GoogleGamesManager.ScoresLoaded(a_LeaderboardId, Ranked(a_LeaderboardId, a_MaxResults));
	}
	public static void DoLoadPlayerCenteredScores(string a_LeaderboardId, TimeSpan a_TimeSpan, LeaderboardCollection a_LeaderboardCollection, int a_MaxResults, bool a_ForceReload = false)
	{
		Debug.Log("[games] load player centered scores of " + a_LeaderboardId);
		GoogleGamesManager.ScoresLoaded(a_LeaderboardId, Ranked(a_LeaderboardId, a_MaxResults));
	}
}

public enum AdMobAndroidAd { smartBanner }
public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Debug.Log("[admob] create banner " + type + " at " + placement);
		// The stub shows no banner and reports a received ad at once. The real plugin loads an ad
		// from the network and later raises receivedAdEvent or failedToReceiveAdEvent.
		if (AdMobAndroidManager.receivedAdEvent != null) AdMobAndroidManager.receivedAdEvent();
	}
	public static void destroyBanner() { Debug.Log("[admob] destroy banner"); }
}

public static class AdMobAndroidManager
{
	public static Action receivedAdEvent;
	public static Action<string> failedToReceiveAdEvent;
	public static Action presentingScreenEvent;
	public static Action dismissingScreenEvent;
	public static Action leavingApplicationEvent;
	public static Action interstitialReceivedAdEvent;
	public static Action<string> interstitialFailedToReceiveAdEvent;
	public static Action interstitialPresentingScreenEvent;
	public static Action interstitialDismissingScreenEvent;
	public static Action interstitialLeavingApplicationEvent;
}

public static class AdBuddizBinding
{
	public static void showAd() { Debug.Log("[adbuddiz] show ad"); }
}

public static class GiftizBinding
{
	public enum GiftizButtonState { Normal, NoirmalPush, Push, Warning }
	public static GiftizButtonState giftizButtonState = GiftizButtonState.Normal;
	public static void buttonClicked() { Debug.Log("[giftiz] button clicked"); }
	public static void missionComplete() { Debug.Log("[giftiz] mission complete"); }
}
