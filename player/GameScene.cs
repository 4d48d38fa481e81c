// Unity's part for GameScene1: the game manager and the HUD, touch buttons, sound managers, ranking board,
// fever flag, camera and anchors the scripts look up.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// GameManager is built first because later parts store its object as their event receiver and
	/// are stored in its fields.
	/// </summary>
	static void GameScene1()
	{
		GameObject gmObj = Build.GO("GameManager");
		gmObj.tag = "GAMEMANAGER";
		GameManager gm = Build.Add<GameManager>(gmObj);

		// The camera is placed over x 480, y 320, the point the backgrounds and PanelCenter use,
		// at z -1000.
		GameObject camera = Build.GO("MainCamera", null, 480, 320, -1000);
		camera.tag = "MainCamera";
		Build.Add<Camera>(camera);

		GameObject gui = Build.GO("InterfaceGUI");
		InterfaceGUI ui = Build.Add<InterfaceGUI>(gui);
		gm.cp_interfaceGUI = ui;
		// Slider changes go to the named GameManager methods; the shield bar starts inactive.
		ui.energyBar = Slider("EnergyBar", gui, gmObj, "OnEnergyBarChanged");
		ui.expBar = Slider("ExpBar", gui, gmObj, "OnExpBarChanged");
		ui.cp_shieldBar = Slider("ShieldBar", gui, gmObj, "OnShieldBarChanged");
		ui.cp_shieldBar.gameObject.SetActive(false);
		ui.energyLabel = Build.Label("EnergyLabel", gui);
		ui.expLabel = Build.Label("ExpLabel", gui);
		ui.expGetAmountLabel = Build.Label("ExpGetAmountLabel", gui);
		ui.coinCountLabel = Build.Label("CoinCountLabel", gui);
		ui.levelLabel = Build.Label("LevelLabel", gui);
		ui.comboLabel = Build.Label("ComboLabel", gui);
		ui.coinSprite = Build.Add<UISprite>("CoinSprite", gui);
		ui.coinAnimation = Build.Anim(ui.coinSprite.gameObject, "anim_gui_coin_sprite_scalePingPong", 0.3f, false);
		ui.coinAnimation.playAutomatically = false;
		ui.panelCenter = Build.Add<UIPanel>("PanelCenter", gui, 480, 320);
		ui.anchorForEffectLetter = Build.GO("AnchorForEffectLetter", gui);
		ui.cp_effectLetterLabel = Build.Label("EffectLetter", gui);
		ui.cp_effectLetterLabelForRB = Build.Label("EffectLetterRB", gui);
		Build.Button("PauseButton", gui, gmObj, "pushedPauseButton", 900, 600);

		GameObject touch = Build.GO("TouchControl");
		TouchControl tc = Build.Add<TouchControl>(touch);
		gm.cp_touchControl = tc;
		tc.gameManager = gmObj;
		// The touch buttons sit at y 60 and z -100, with x 60 and 180 on the left and 780 and 900
		// on the right. Their 100-wide boxes are 120 apart, which leaves a gap of 20.
		tc.leftButton = TouchButton("LeftButton", touch, 60);
		tc.rightButton = TouchButton("RightButton", touch, 180);
		tc.bombButton = TouchButton("BombButton", touch, 780);
		tc.jumpButton = TouchButton("JumpButton", touch, 900);

		gm.cp_soundManagerEffect = Build.EffectSounds("SoundManagerForEffect");
		SoundManagerForBaground music = Build.Add<SoundManagerForBaground>("SoundManagerForBaground");
		Build.Audio(music.gameObject);
		Build.Clips(music);
		// These are assigned after Build.Clips, which replaces every public AudioClip field with a
		// clip named after the field, so these two names are the ones kept.
		music.cp_gameBackgroundMusic = new AudioClip("game_music");
		music.cp_bossBackgroundMusic = new AudioClip("boss_music");
		gm.cp_soundManagerBackground = music;

		Rankingboard board = Build.Add<Rankingboard>("Rankingboard", ui.panelCenter.gameObject, 730, 0);
		// There are ten rows in parallel arrays: index i holds rank i + 1, so RankId1 and
		// RankLevel1 sit at index 0.
		board.idLabels = new UILabel[10];
		board.lvLabels = new UILabel[10];
		for (int i = 0; i < 10; i++)
		{
			board.idLabels[i] = Build.Label("RankId" + (i + 1), board.gameObject);
			board.lvLabels[i] = Build.Label("RankLevel" + (i + 1), board.gameObject);
		}
		GameObject friends = Build.GO("FriendsCheckbox", board.gameObject, -100, 250);
		Build.Box(friends, 80, 40);
		board.cp_checkBox = Build.Add<UICheckbox>(friends);
		// Ticking the friends box calls PushedCheckboxFriends on the GameManager.
		board.cp_checkBox.eventReceiver = gmObj;
		board.cp_checkBox.functionName = "PushedCheckboxFriends";
		board.gameCenterIcon = Build.Add<UISprite>("GameCenterIcon", board.gameObject);
		board.googlePlayIcon = Build.Add<UISprite>("GooglePlayIcon", board.gameObject);
		board.gameCenterIcon.gameObject.SetActive(false);
		board.googlePlayIcon.gameObject.SetActive(false);
		// The icons and the whole board start hidden, with the board under PanelCenter at x 730.
		board.gameObject.SetActive(false);
		gm.cp_rankingBoard = board;

		gm.feverFlagObj = Build.GO("FeverFlag", null, 480, 500);
		Build.Add<FeverFlag>(gm.feverFlagObj);
		Build.Audio(gm.feverFlagObj, "fever");
		// The one-second fever clip plays once, with OnAnimationFinish set at 1 s, its end.
		Build.Anim(gm.feverFlagObj, "anim_feverflag", 1, false, 1f, "OnAnimationFinish");
		gm.feverFlagObj.SetActive(false);
		GameObject kill = Build.GO("EffectMonsterKill");
		kill.SetActive(false);
		// The kill effect is an inactive object that the manager holds by its transform.
		gm.prefab_EffectMonsterKill = kill.transform;

		Build.GO("PanelPopup");
		Build.GO("AnchorToastMessage");
		Build.GO("AnchorCashShop");
		Build.Add<HUDFPS>("HUDFPS").FPSLabel = Build.Label("FPSLabel", null);
		// path1 and path2 cross from x -50 to 1010 in opposite directions, and path3 arcs up to y
		// 550. Every node uses z -8, the depth of monsters and bullets.
		Path("path1", new Vector3(-50, 500, -8), new Vector3(300, 350, -8), new Vector3(660, 450, -8), new Vector3(1010, 300, -8));
		Path("path2", new Vector3(1010, 450, -8), new Vector3(660, 300, -8), new Vector3(300, 450, -8), new Vector3(-50, 350, -8));
		Path("path3", new Vector3(-50, 300, -8), new Vector3(480, 550, -8), new Vector3(1010, 300, -8));
	}

	static UISlider Slider(string name, GameObject parent, GameObject receiver, string function)
	{
		UISlider slider = Build.Add<UISlider>(name, parent);
		slider.eventReceiver = receiver;
		slider.functionName = function;
		return slider;
	}

	static GameObject TouchButton(string name, GameObject parent, float x)
	{
		GameObject button = Build.GO(name, parent, x, 60, -100);
		Build.Box(button, 100, 100);
		return button;
	}

	static void Path(string name, params Vector3[] nodes)
	{
		iTweenPath path = Build.Add<iTweenPath>(name);
		// pathName is set to the object's own name; the nodes are appended after any already in
		// the list.
		path.pathName = name;
		path.nodes.AddRange(nodes);
	}
}
