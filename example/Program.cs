// Does Unity's part for the game: builds its scenes, starts "MainMenu", then reads typed commands,
// one a line, advancing the game in frames of FrameLength seconds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public const float FrameLength = 0.02f;

	public static int Main(string[] args)
	{
		string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".puzzle-game");
		if(args.Length == 2 && args[0] == "--data")
		{
			dataPath = args[1];
		}
		else if(args.Length > 0)
		{
			Console.Error.WriteLine("usage: Example [--data FOLDER]");
			return 2;
		}
		Start(dataPath);
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Execute(line));
		}
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>
	/// Starts the game and lets it run for a second and a half, so that the main menu has come up
	/// and a second session's rate window (a second after the menu) has opened
	/// </summary>
	public static void Start(string dataPath)
	{
		Console.WriteLine("data folder " + dataPath);
		Scenes.Start(dataPath);
		Engine.Run(1.5f, FrameLength);
	}

	/// <summary>
	/// Runs one typed command and says what it did
	/// </summary>
	public static string Execute(string line)
	{
		string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0) return "";
		float number = 0f;
		bool hasNumber = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		switch(words[0])
		{
			case "tap":
				int index = 0;
				if(words.Length < 2 || words.Length > 3 || (words.Length == 3 && !int.TryParse(words[2], out index))) return "usage: tap IMAGE [N]";
				if(!UIToolkit.Touch(words[1], index)) return "no shown, enabled button " + words[1] + " " + index;
				Engine.Frame(FrameLength);
				return "tapped " + words[1] + " " + index + " (gui " + GuiState() + ")";
			case "key":
				if(words.Length != 2) return "usage: key NAME";
				Input.Press(words[1]);
				Engine.Frame(FrameLength);
				return "pressed " + words[1] + " (gui " + GuiState() + ")";
			case "wait":
				if(!hasNumber || number < 0f) return "usage: wait SECONDS";
				Engine.Run(number, FrameLength);
				return "waited " + words[1] + "s (gui " + GuiState() + ")";
			case "screen":
				return words.Length == 1 ? ScreenText() : "usage: screen";
		}
		if(words[0] != "star" && words[0] != "goal" && words[0] != "bounce") return "unknown command: " + words[0];
		if(!Scenes.ball) return words[0] + ": not in a level";
		switch(words[0])
		{
			case "star":
				if(!hasNumber || number < 0 || number > 2 || number != (int)number) return "usage: star N (0 to 2)";
				Scenes.ball.OnTriggerEnter(Scenes.starTriggers[(int)number]);
				Engine.Frame(FrameLength);
				return "ball reached star " + (int)number;
			case "goal":
				if(words.Length != 1) return "usage: goal";
				Scenes.ball.OnTriggerEnter(Scenes.goalTrigger);
				Engine.Frame(FrameLength);
				return "ball reached the goal (gui " + GuiState() + ")";
			default:
				if(!hasNumber) return "usage: bounce VY";
				Rigidbody body = Scenes.ball.GetComponent<Rigidbody>();
				body.velocity = new Vector3(0f, number, 0f);
				Scenes.ball.OnCollisionEnter(new Collision(Scenes.trampolineTop));
				return "ball bounced: velocity " + body.velocity;
		}
	}

	static string GuiState()
	{
		GameObject guis = GameObject.FindWithTag("GUIs");
		return guis ? guis.GetComponent<GUIs>().gui.ToString() : "none";
	}

	/// <summary>
	/// The scene, GUIs' state, the ad banner and what is shown, each alike line once with its count
	/// </summary>
	static string ScreenText()
	{
		List<string> lines = new List<string>();
		lines.Add("scene " + Application.loadedLevelName + " | gui " + GuiState() + " | banner " + (Services.Ads.bannerShown ? "shown" : "hidden"));
		if(Scenes.ball)
		{
			lines.Add("help markers " + (Scenes.helpMarkers[0].activeSelf ? "shown" : "hidden"));
		}
		List<string> shown = new List<string>();
		Dictionary<string, int> counts = new Dictionary<string, int>();
		foreach(UIObject obj in UIToolkit.Shown())
		{
			string text = Describe(obj);
			if(!counts.ContainsKey(text))
			{
				shown.Add(text);
				counts[text] = 0;
			}
			counts[text]++;
		}
		foreach(string text in shown)
		{
			lines.Add(text + (counts[text] > 1 ? " x" + counts[text] : ""));
		}
		return string.Join(Environment.NewLine, lines);
	}

	static string Describe(UIObject obj)
	{
		UITextInstance text = obj as UITextInstance;
		if(text != null) return "text \"" + text.text.Replace("\n", " / ") + "\"";
		UIButton button = obj as UIButton;
		if(button != null) return "button " + button.image + (button.disabled ? " (disabled)" : "");
		return "sprite " + ((UISprite)obj).image;
	}
}
