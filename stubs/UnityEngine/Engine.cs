// Stand-in for the Unity engine's player loop and static services (Time, Application, Input,
// PlayerPrefs, Screen, Debug, Random). The host (the example) advances the game in frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What Unity's player does: wakes components, runs frames, coroutines and scene loads.</summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static string pendingLevel;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static int frameCount;
		public static bool quit;
		public static List<string> errors = new List<string>();

		/// <summary>Clears the whole world, as a new start of the player does.</summary>
		public static void Reset(string dataPath)
		{
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			errors.Clear();
			pendingLevel = null;
			frameCount = 0;
			quit = false;
			Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = 0f;
			Time.timeScale = 1f;
			Screen.width = 1280;
			Screen.height = 720;
			AudioListener.pause = false;
			Application.persistentDataPath = dataPath;
			Application.loadedLevelName = "";
			PlayerPrefs.values = null;
			Input.keys.Clear();
			Social.localUser = new Social.LocalUser();
			Social.progress.Clear();
			Analytics.Analytics.events.Clear();
			Services.Ads.Reset();
			Services.Store.owned.Clear();
			Services.SocialPost.posts.Clear();
		}
		public static void RegisterScene(string name, Action builder)
		{
			scenes[name] = builder;
		}
		/// <summary>Loads a scene at once (the player's first scene).</summary>
		public static void LoadScene(string name)
		{
			pendingLevel = name;
			LoadPending();
		}
		public static void Run(float seconds, float frameLength)
		{
			for (float t = 0f; t < seconds - 0.0001f && !quit; t += frameLength)
			{
				Frame(frameLength);
			}
		}
		public static void Frame(float frameLength)
		{
			frameCount++;
			Time.unscaledDeltaTime = frameLength;
			Time.unscaledTime += frameLength;
			Time.deltaTime = frameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			// Only Awake, Start and coroutines run in a frame. This stub never calls Update,
			// LateUpdate or FixedUpdate as Unity does.
			Wake();
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.done || coroutine.endOfFrame) continue;
				// Here a coroutine of an inactive object is only skipped and resumes once the
				// object is active again. Unity stops it when the object is deactivated.
				if (coroutine.owner && !coroutine.owner.gameObject.activeInHierarchy) continue;
				if (!coroutine.owner || (frameCount > coroutine.frame && Time.time >= coroutine.until - 0.0001f))
				{
					Step(coroutine);
				}
			}
			foreach (Coroutine coroutine in coroutines.FindAll(c => c.endOfFrame))
			{
				if (coroutine.owner && !coroutine.owner.gameObject.activeInHierarchy) continue;
				coroutine.endOfFrame = false;
				Step(coroutine);
			}
			foreach (Object obj in destroyQueue.ToArray()) DestroyNow(obj);
			destroyQueue.Clear();
			LoadPending();
			Input.keys.Clear();
		}
		/// <summary>
		/// Awake runs at the next frame in this stub. Unity calls it as soon as the component is
		/// added to an active object.
		/// </summary>
		static void Wake()
		{
			List<MonoBehaviour> fresh = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component component in go.components)
				{
					if (component is MonoBehaviour behaviour && !behaviour.awoken) fresh.Add(behaviour);
				}
			}
			foreach (MonoBehaviour behaviour in fresh)
			{
				behaviour.awoken = true;
				Invoke(behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in fresh) Invoke(behaviour, "Start");
		}
		static void Invoke(MonoBehaviour behaviour, string method)
		{
			if (!behaviour) return;
			try
			{
				behaviour.Call(method);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}
		internal static void Step(Coroutine coroutine)
		{
			bool more = false;
			if (!coroutine.stopped && coroutine.owner)
			{
				try
				{
					more = coroutine.routine.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
				}
			}
			if (!more || coroutine.stopped || !coroutine.owner)
			{
				coroutine.done = true;
				coroutines.Remove(coroutine);
				return;
			}
			object current = coroutine.routine.Current;
			coroutine.frame = frameCount;
			coroutine.endOfFrame = current is WaitForEndOfFrame;
			coroutine.until = current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
		}
		/// <summary>Logs an exception as Unity's console does; the frame goes on.</summary>
		public static void Report(Exception e)
		{
			string line = e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim();
			errors.Add(line);
			Console.WriteLine("Exception: " + line);
		}
		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component component in go.components) component.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
		}
		static void LoadPending()
		{
			string name = pendingLevel;
			if (name == null) return;
			pendingLevel = null;
			Action builder;
			if (!scenes.TryGetValue(name, out builder))
			{
				Report(new ArgumentException("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."));
				return;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			}
			Application.loadedLevelName = name;
			builder();
		}
	}

	public static class Time
	{
		public static float time, deltaTime, unscaledTime, unscaledDeltaTime;
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static string persistentDataPath = "";
		public static string loadedLevelName = "";
		public static bool isLoadingLevel { get { return Engine.pendingLevel != null; } }

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}
		public static void OpenURL(string url)
		{
			// This stub only prints the address. Unity opens it.
			Console.WriteLine("OpenURL " + url);
		}
		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quit = true;
			Console.WriteLine("Application.Quit");
		}
		/// <summary>Writes a blank placeholder image: nothing is rendered.</summary>
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC"));
		}
	}

	public static class Input
	{
		internal static HashSet<string> keys = new HashSet<string>();

		/// <summary>The host presses a key for the next frame.</summary>
		public static void Press(string key)
		{
			keys.Add(key);
		}
		public static bool GetKey(string key)
		{
			return keys.Contains(key);
		}
		public static bool GetKeyDown(string key)
		{
			return keys.Contains(key);
		}
	}

	/// <summary>Kept in a file under persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] pair = line.Split('\t');
							values[Uri.UnescapeDataString(pair[0])] = Uri.UnescapeDataString(pair[1]);
						}
					}
				}
				return values;
			}
		}
		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}
		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int result;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : defaultValue;
		}
		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				lines.Add(Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(pair.Value));
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		/// <summary>
		/// This stub fixes it at true, while Unity gives false in a release build.
		/// </summary>
		public static bool isDebugBuild = true;
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// In this stub the value can't reach 1. Unity's range includes both 0 and 1.
		/// </summary>
		public static float value { get { return (float)random.NextDouble(); } }
	}
}
