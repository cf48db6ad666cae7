using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the example in a data folder of its own, driven by typed commands; what it prints is kept.
/// </summary>
public sealed class Session : IDisposable
{
	public readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	public readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Session(LevelSaveData[] save = null)
	{
		Directory.CreateDirectory(dataPath);
		if(save != null)
		{
			using(FileStream file = File.Create(SaveFile)) new BinaryFormatter().Serialize(file, save);
		}
		Console.SetOut(output);
		Program.Start(dataPath);
	}
	string SaveFile { get { return dataPath + "/gameData.omg"; } }

	/// <summary>Runs the commands in turn and returns what the last one printed.</summary>
	public string Do(params string[] commands)
	{
		string said = "";
		foreach(string command in commands) said = Program.Execute(command);
		Assert.Empty(Engine.errors);
		return said;
	}
	/// <summary>From the main menu, plays the index-th unlocked level of the level select.</summary>
	public string Play(int index = 0)
	{
		return Do("wait 2", "tap mainMenuButtonPlay.png", "wait 1", "tap levelSelectUnlocked.png " + index, "wait 4");
	}
	/// <summary>Ends this run as the program does and starts it again on the same folder.</summary>
	public void Restart()
	{
		PlayerPrefs.Save();
		Program.Start(dataPath);
	}
	public string Screen { get { return Program.Execute("screen"); } }
	public GUIs Gui { get { return GameObject.FindWithTag("GUIs").GetComponent<GUIs>(); } }
	public LevelSaveData[] Saved
	{
		get { using(FileStream file = File.OpenRead(SaveFile)) return (LevelSaveData[])new BinaryFormatter().Deserialize(file); }
	}
	/// <summary>A save with the given levels of room 1 unlocked, the rest locked.</summary>
	public static LevelSaveData[] SaveWith(int unlockedInRoom1)
	{
		LevelSaveData[] save = new LevelSaveData[20];
		for(int room = 0; room < save.Length; room++)
		{
			save[room] = new LevelSaveData { isLocked = new bool[10], collectedStars = new int[10] };
			for(int level = 0; level < 10; level++) save[room].isLocked[level] = room > 0 || level >= unlockedInRoom1;
		}
		return save;
	}
	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(dataPath, true);
	}
}
