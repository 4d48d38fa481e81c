// The player's commands: what a user or the device does (wait, click, touch, key, answer, send, show, quit).
using System;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	/// <summary>
	/// Cuts off anything after #, then splits the line into at most three words, the third keeping
	/// the rest of the line: send GameManager SetLevel 5 gives send, GameManager and SetLevel 5.
	/// </summary>
	public static void Execute(string line)
	{
		int hash = line.IndexOf('#');
		if (hash >= 0) line = line.Substring(0, hash);
		string[] words = line.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1] : null;
		// These six commands need an argument; show works with or without one, and quit ignores
		// it.
		if (arg == null && Array.IndexOf(new[] { "wait", "click", "touch", "key", "answer", "send" }, words[0]) >= 0) { Say(words[0] + ": its argument is missing"); return; }
		switch (words[0])
		{
			case "wait":
				// InvariantCulture makes 0.5 parse the same way under any locale.
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "click":
				Engine.Frame(() =>
				{
					// Falls back to the (Clone) name that instantiated prefabs get. A missing
					// button, one without a collider or one with a disabled collider only prints a
					// message.
					GameObject button = GameObject.Find(arg) ?? GameObject.Find(arg + "(Clone)");
					if (button == null || button.collider == null || !button.collider.enabled) Say("click: " + arg + " is not there");
					else button.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
				});
				break;
			case "touch":
				GameObject target = GameObject.Find(arg);
				if (target == null) { Say("touch: " + arg + " is not there"); break; }
				Engine.TouchAt(target.transform.position);
				Engine.Frame();
				break;
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
				Engine.Frame();
				break;
			case "answer":
				// Rejoins the second and third words, so an answer that contains spaces arrives
				// whole.
				EtceteraAndroid.Answer(words.Length > 2 ? arg + " " + words[2] : arg);
				Engine.Frame();
				break;
			case "send":
				GameObject receiver = GameObject.Find(arg);
				// The rest of the line splits once into a method name and an optional string
				// argument; with no method name, the command reports the receiver as missing.
				string[] rest = words.Length > 2 ? words[2].Split(new[] { ' ' }, 2) : new string[0];
				if (receiver == null || rest.Length == 0) { Say("send: " + arg + " is not there"); break; }
				receiver.SendMessage(rest[0], rest.Length > 1 ? rest[1] : null);
				Engine.Frame();
				break;
			case "show":
				if (arg != null) { Show(arg); break; }
				Say("scene: " + Engine.SceneName);
				foreach (GameObject go in Engine.AllObjects())
				{
					UILabel label = go.GetComponent<UILabel>();
					// Lists only enabled labels on objects that are active in the hierarchy.
					if (label != null && label.enabled && go.activeInHierarchy) Say("  " + go.name + ": " + label.text);
				}
				break;
			case "quit":
				Engine.QuitRequested = true;
				break;
			default:
				Say("unknown command: " + words[0]);
				break;
		}
	}

	static void Say(string text) { Engine.Print(text); }

	// One object: where it is, whether it is active, and its sprite's alpha where it has one.
	static void Show(string name)
	{
		// Tries the exact name first, then the (Clone) name; when both a sprite and a widget
		// exist, the sprite's alpha is shown.
		GameObject go = Array.Find(Engine.AllObjects(), o => o.name == name) ?? Array.Find(Engine.AllObjects(), o => o.name == name + "(Clone)");
		if (go == null) { Say("show: " + name + " is not there"); return; }
		tk2dBaseSprite sprite = go.GetComponent<tk2dBaseSprite>();
		UIWidget widget = go.GetComponent<UIWidget>();
		string alpha = sprite != null ? " alpha " + sprite.color.a : widget != null ? " alpha " + widget.color.a : "";
		Say("  " + go.name + ": position " + go.transform.position + " local " + go.transform.localPosition + " active " + go.activeInHierarchy + alpha);
	}
}
