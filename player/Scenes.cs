// Unity's part for the game's scenes: each scene is built in code with the objects, components, names, tags,
// colliders and inspector values that the scripts look up (no Unity scene file; art is blank).
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("LogoScene", LogoScene);
		Engine.RegisterScene("TitleScene", TitleScene);
		Engine.RegisterScene("ChoiceScene", ChoiceScene);
		Engine.RegisterScene("GameScene1", GameScene1);
		Prefabs.Register();
	}

	static void LogoScene()
	{
		GameObject logo = Build.GO("Logo", null, 480, 960);
		Build.Add<tk2dSprite>(logo);
		Build.Add<LogoSceneManager>(Build.GO("LogoSceneManager")).logoObj = logo;
	}
}
