// Unity's part for TitleScene (and the popup prefab it shares with the game scene).
using UnityEngine;

public static partial class Scenes
{
	static void TitleScene()
	{
		// The Title object is the parent of most parts of this scene, and it receives the message
		// of every menu button built below.
		GameObject titleObj = Build.GO("Title");
		Build.Audio(titleObj);
		Title title = Build.Add<Title>(titleObj);
		title.characterObj = Build.GO("TitleCharacter", titleObj, 480, 200);
		Build.Anim(title.characterObj, "anim_character_onehand_walk", 1, true);
		title.planetObj = Build.GO("Planet", titleObj, 480, 0);
		title.effectsObj = Build.GO("Effects", titleObj);
		Build.Add<tk2dSprite>("Effect1", title.effectsObj);
		Build.Add<tk2dSprite>("Effect2", title.effectsObj);
		title.sp_whiteBack = Build.Add<tk2dSprite>("WhiteBack", titleObj);
		// Alpha 0 keeps the white backdrop invisible until a script raises its alpha.
		title.sp_whiteBack.color = new Color(1, 1, 1, 0);
		title.lighningClip = new AudioClip("lightning");
		title.buttonCLickClip = new AudioClip("button_click");

		// The Android menu slides in from below to local 0,0; the iPhone one stays hidden here.
		title.panelOfMenuForAndroid = Build.Add<UIPanel>("PanelMenuAndroid", titleObj, 0, -300);
		// Both menu panels start inactive, so the engine sends no Awake or OnEnable to anything
		// under them until one is activated.
		title.panelOfMenuForAndroid.gameObject.SetActive(false);
		title.paenlOfMenuForiPhone = Build.Add<UIPanel>("PanelMenuIPhone", titleObj, 0, -300);
		title.paenlOfMenuForiPhone.gameObject.SetActive(false);
		// All the buttons below hang under the Android panel; the iPhone panel receives only the
		// two sprites at the end.
		GameObject menu = title.panelOfMenuForAndroid.gameObject;
		// The handler names are plain strings, matched against Title's methods at run time, so
		// renaming a method there breaks its button without a compile error.
		Build.Button("StartButton", menu, titleObj, "PushedStart", 480, 300);
		Build.Button("RankingButton", menu, titleObj, "PushedRanking", 480, 240);
		title.googleLoginButton = Build.Add<UIButton>(Build.Button("GoogleLoginButton", menu, titleObj, "PushedGoogleLoginButton", 100, 60));
		title.googleRankButton = Build.Add<UIButton>(Build.Button("GoogleRankButton", menu, titleObj, "PushedGoogleRankButton", 100, 60));
		title.googleAchiveButton = Build.Add<UIButton>(Build.Button("GoogleAchievementButton", menu, titleObj, "PushedGoogleAchivementButton", 200, 60));
		// The three Google buttons are hidden from the start; the UIButton references stored above
		// are what let Title show them again.
		foreach (UIButton google in new[] { title.googleLoginButton, title.googleRankButton, title.googleAchiveButton }) google.gameObject.SetActive(false);
		Build.Button("EmailButton", menu, titleObj, "PushedEmail", 300, 60);
		Build.Button("FreeGamesButton", menu, titleObj, "PushedFreeGames", 400, 60);
		Build.Button("AllInfoClearButton", menu, titleObj, "PushedAllInfoClear", 500, 60);
		GameObject sound = Build.Button("SoundButton", menu, titleObj, "PushedSoundButton", 600, 60);
		title.soundButtonBackground_Android = Build.Add<UISprite>("SoundButtonBackground", sound);
		GameObject vibration = Build.Button("VibrationButton", menu, titleObj, "PushedVibrationButton", 700, 60);
		title.vibrationButtonBackground_Android = Build.Add<UISprite>("VibrationButtonBackground", vibration);
		GameObject giftiz = Build.Button("GiftizButton", menu, titleObj, "PushedGiftizButton", 800, 60);
		// The Giftiz button holds three background sprites (Normal, Warning and Push) as children;
		// this scene leaves all of them as built, so which one appears is set elsewhere.
		title.giftizBUtton = Build.Add<UIButton>(giftiz);
		title.giftizButtonBackground_Normal = Build.Add<UISprite>("GiftizNormal", giftiz);
		title.giftizButtonBackground_Warning = Build.Add<UISprite>("GiftizWarning", giftiz);
		title.giftizButtonBackground_Push = Build.Add<UISprite>("GiftizPush", giftiz);
		GameObject iphone = title.paenlOfMenuForiPhone.gameObject;
		title.soundButtonBackground_iPhone = Build.Add<UISprite>("SoundButtonBackground_iPhone", iphone);
		title.vibrationButtonBackground_iPhone = Build.Add<UISprite>("VibrationButtonBackground_iPhone", iphone);

		// PanelPopup is built empty, with no component; only its name matters.
		Build.GO("PanelPopup");
		GameObject music = Build.GO("BackgroundMusic_UntilChoiceScene");
		Build.Audio(music, "title_music");
		Build.Add<BackMusicFromTileToChoice>(music);
		Build.Add<ReviewModule>("ReviewModule");
		Build.Add<Admob>("Admob");
	}
}

public static partial class Prefabs
{
	/// <summary>
	/// Built only on the first Resources.Load of its path, while the engine keeps it out of the
	/// scene, and cached after that. Each Instantiate copies its serialized fields and redirects
	/// references to the prefab's own parts (the label and the buttons) to the copy's matching
	/// parts.
	/// </summary>
	static GameObject PopupWindow()
	{
		GameObject root = Build.GO("PopupWindow");
		PopupWindow popup = Build.Add<PopupWindow>(root);
		popup.messageLabel = Build.Label("PopupMessage", root);
		// OK sits at x 0, between Yes at -60 and No at 60 on the same row. Root is the receiver of
		// each button, so each handler name must match a PopupWindow method.
		popup.okButton = Build.Add<UIButton>(Build.Button("PopupOkButton", root, root, "pushedOkButton", 0, -80));
		popup.yesButton = Build.Add<UIButton>(Build.Button("PopupYesButton", root, root, "pushedYesButton", -60, -80));
		popup.noButton = Build.Add<UIButton>(Build.Button("PopupNoButton", root, root, "pushedNoButton", 60, -80));
		return root;
	}
}
