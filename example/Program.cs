// The Unity player's part: builds the scene in code and turns typed lines into clicks, button presses and passing seconds.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Player player = new Player(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
string line;
while ((line = Console.ReadLine()) != null && player.Command(line))
{
}
PlayerPrefs.Save();

public class Player
{
	public readonly GameObject clicker = new GameObject();
	public readonly ClickerGame game;

	public Player(string prefsPath)
	{
		PlayerPrefs.path = prefsPath;
		game = clicker.AddComponent<ClickerGame>();
		clicker.AddComponent<AudioSource>();
		game.score = new GameObject().AddComponent<Text>();
		game.YPS = new GameObject().AddComponent<Text>();
		game.Start();
		Frame();
		Print();
	}

	private void Frame()
	{
		game.Update();
		GUI.drawn.Clear();
		game.OnGUI();
	}

	private void Print()
	{
		Console.WriteLine("Score: " + game.score.text + "  YPS: " + game.YPS.text);
		Console.WriteLine("  " + string.Join("  ", GUI.drawn));
	}

	// Runs one typed command and the frames that follow it; false once the command is quit.
	public bool Command(string line)
	{
		// Split into at most two parts, so button text with spaces, as in press Normal Shop, stays
		// whole.
		string[] words = line.Trim().Split(' ', 2);
		float seconds;
		if (words[0] == "quit")
			return false;
		if (words[0] == "click")
			game.OnMouseDown();
		else if (words[0] == "press" && words.Length == 2)
			GUI.pendingPress = words[1];
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			MonoBehaviour.AdvanceClock(seconds);
		else if (words[0] == "send" && words.Length == 2)
		{
			string[] message = words[1].Split(' ', 2);
			clicker.SendMessage(message[0], message.Length == 2 ? message[1] : null);
		}
		else
		{
			Console.WriteLine("Unknown command: " + line);
			return true;
		}
		// The first frame spends the press on the button whose text matches it. A press that no
		// button took is dropped so it can't fire on a later command, and the second frame draws
		// what the first one changed.
		Frame();
		GUI.pendingPress = null;
		Frame();
		Print();
		return true;
	}
}
