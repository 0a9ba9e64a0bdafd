// The start: builds the splash level and runs the game with typed commands, one a line, in frames
// of 1/30 s. Settings: SCORE_PORT, the port of the score server stand-in on this machine (5055),
// and PLAYERPREFS, the file that keeps PlayerPrefs (playerprefs.txt).
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
	public const float Frame = 1 / 30f;

	public static void Main()
	{
		PlayerPrefs.file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		ScoreServer server = new ScoreServer(int.Parse(Environment.GetEnvironmentVariable("SCORE_PORT") ?? "5055"));
		Scenes.scoreUrl = "http://127.0.0.1:" + server.port + "/";
		Engine.onSound = name => Console.WriteLine("sound: " + name);
		Console.WriteLine("commands: tap X Y | drag X1 Y1 X2 Y2 | escape | type TEXT | done | wait SECONDS | look | quit");
		Start(0);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				Console.Write(Command(line));
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("unknown command: " + line);
			}
		}
	}

	// Builds the level and runs its first frame.
	public static void Start(int level)
	{
		Engine.levels = Scenes.levels;
		Engine.Load(level);
		Engine.Step(Frame);
	}

	public static string Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length > 0 ? words[0] : "")
		{
			case "tap":
				Pointer(Number(words[1]), Number(words[2]), true);
				Pointer(Number(words[1]), Number(words[2]), false);
				return "";
			case "drag":
				// A press, four frames of one finger moving, and the release.
				float x = Number(words[1]), y = Number(words[2]), toX = Number(words[3]), toY = Number(words[4]);
				for (int i = 0; i <= 4; i++)
					Pointer(x + (toX - x) * i / 4, y + (toY - y) * i / 4, true);
				Pointer(toX, toY, false);
				return "";
			case "escape":
				Engine.Key(KeyCode.Escape);
				Engine.Step(Frame);
				return "";
			case "type":
				Engine.Type(line.Trim().Substring(4).Trim());
				Engine.Step(Frame);
				return "";
			case "done":
				Engine.Done();
				Engine.Step(Frame);
				return "";
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) / Frame); i > 0; i--)
					Engine.Step(Frame);
				return "";
			case "look":
				return Look();
		}
		return "unknown command: " + line + "\n";
	}

	static void Pointer(float x, float y, bool held)
	{
		Engine.Pointer(x, y, held);
		Engine.Step(Frame);
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// Every sprite and label that shows in the play area: name, position, then frame or text.
	static string Look()
	{
		StringBuilder text = new StringBuilder();
		foreach (GameObject o in Engine.objects)
		{
			Renderer r = (Renderer)o.GetComponent(typeof(Renderer));
			Vector3 p = o.transform.position;
			if (r == null || !r.enabled || r.alpha <= 0 || o.transform.lossyScale.x == 0 || p.x < 0 || p.x > 800 || p.y < 0 || p.y > 480)
				continue;
			string at = o.name + " (" + p.x.ToString("0", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0", CultureInfo.InvariantCulture) + ") ";
			exSprite sprite = r as exSprite;
			exSpriteFont label = r as exSpriteFont;
			if (sprite != null && sprite.scale.x != 0)
				text.AppendLine(at + sprite.atlas.frames[sprite.index]);
			else if (label != null && label.scale.x != 0 && label.text != "")
				text.AppendLine(at + "\"" + label.text + "\"");
		}
		return text.ToString();
	}
}
