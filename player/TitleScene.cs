// Unity's part for TitleScene (and the popup prefab it shares with the game scene).
using UnityEngine;

public static partial class Scenes
{
	static void TitleScene()
	{
		GameObject titleObj = B.GO("Title");
		B.Audio(titleObj);
		Title title = B.Add<Title>(titleObj);
		title.characterObj = B.GO("TitleCharacter", titleObj, 480, 200);
		B.Anim(title.characterObj, "anim_character_onehand_walk", 1, true);
		title.planetObj = B.GO("Planet", titleObj, 480, 0);
		title.effectsObj = B.GO("Effects", titleObj);
		B.Add<tk2dSprite>("Effect1", title.effectsObj);
		B.Add<tk2dSprite>("Effect2", title.effectsObj);
		title.sp_whiteBack = B.Add<tk2dSprite>("WhiteBack", titleObj);
		title.sp_whiteBack.color = new Color(1, 1, 1, 0);
		title.lighningClip = new AudioClip("lightning");
		title.buttonCLickClip = new AudioClip("button_click");

		// The Android menu slides in from below to local 0,0; the iPhone one stays hidden here.
		title.panelOfMenuForAndroid = B.Add<UIPanel>("PanelMenuAndroid", titleObj, 0, -300);
		title.panelOfMenuForAndroid.gameObject.SetActive(false);
		title.paenlOfMenuForiPhone = B.Add<UIPanel>("PanelMenuIPhone", titleObj, 0, -300);
		title.paenlOfMenuForiPhone.gameObject.SetActive(false);
		GameObject menu = title.panelOfMenuForAndroid.gameObject;
		B.Button("StartButton", menu, titleObj, "PushedStart", 480, 300);
		B.Button("RankingButton", menu, titleObj, "PushedRanking", 480, 240);
		title.googleLoginButton = B.Add<UIButton>(B.Button("GoogleLoginButton", menu, titleObj, "PushedGoogleLoginButton", 100, 60));
		title.googleRankButton = B.Add<UIButton>(B.Button("GoogleRankButton", menu, titleObj, "PushedGoogleRankButton", 100, 60));
		title.googleAchiveButton = B.Add<UIButton>(B.Button("GoogleAchievementButton", menu, titleObj, "PushedGoogleAchivementButton", 200, 60));
		foreach (UIButton google in new[] { title.googleLoginButton, title.googleRankButton, title.googleAchiveButton }) google.gameObject.SetActive(false);
		B.Button("EmailButton", menu, titleObj, "PushedEmail", 300, 60);
		B.Button("FreeGamesButton", menu, titleObj, "PushedFreeGames", 400, 60);
		B.Button("AllInfoClearButton", menu, titleObj, "PushedAllInfoClear", 500, 60);
		GameObject sound = B.Button("SoundButton", menu, titleObj, "PushedSoundButton", 600, 60);
		title.soundButtonBackground_Android = B.Add<UISprite>("SoundButtonBackground", sound);
		GameObject vibration = B.Button("VibrationButton", menu, titleObj, "PushedVibrationButton", 700, 60);
		title.vibrationButtonBackground_Android = B.Add<UISprite>("VibrationButtonBackground", vibration);
		GameObject giftiz = B.Button("GiftizButton", menu, titleObj, "PushedGiftizButton", 800, 60);
		title.giftizBUtton = B.Add<UIButton>(giftiz);
		title.giftizButtonBackground_Normal = B.Add<UISprite>("GiftizNormal", giftiz);
		title.giftizButtonBackground_Warning = B.Add<UISprite>("GiftizWarning", giftiz);
		title.giftizButtonBackground_Push = B.Add<UISprite>("GiftizPush", giftiz);
		GameObject iphone = title.paenlOfMenuForiPhone.gameObject;
		title.soundButtonBackground_iPhone = B.Add<UISprite>("SoundButtonBackground_iPhone", iphone);
		title.vibrationButtonBackground_iPhone = B.Add<UISprite>("VibrationButtonBackground_iPhone", iphone);

		B.GO("PanelPopup");
		GameObject music = B.GO("BackgroundMusic_UntilChoiceScene");
		B.Audio(music, "title_music");
		B.Add<BackMusicFromTileToChoice>(music);
		B.Add<ReviewModule>("ReviewModule");
		B.Add<Admob>("Admob");
	}
}

public static partial class Prefabs
{
	static GameObject PopupWindow()
	{
		GameObject root = B.GO("PopupWindow");
		PopupWindow popup = B.Add<PopupWindow>(root);
		popup.messageLabel = B.Label("PopupMessage", root);
		popup.okButton = B.Add<UIButton>(B.Button("PopupOkButton", root, root, "pushedOkButton", 0, -80));
		popup.yesButton = B.Add<UIButton>(B.Button("PopupYesButton", root, root, "pushedYesButton", -60, -80));
		popup.noButton = B.Add<UIButton>(B.Button("PopupNoButton", root, root, "pushedNoButton", 60, -80));
		return root;
	}
}
