// The start: does Unity's part for the game's scripts - registers the scenes and prefabs built in code, loads the
// logo scene, then reads the user's commands (one a line) from standard input and runs the frames.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("LogoScene");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			Commands.Execute(line);
		Engine.Broadcast("OnApplicationQuit");
	}
}
