using System;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the player does, on a save folder of its own, and taps and waits as a player would.
/// </summary>
public abstract class GameTest
{
	protected static readonly string SaveRoot = InitSaveRoot();

	static string InitSaveRoot()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
		return dir;
	}

	/// <summary>
	/// A fresh start: every object and singleton gone, the save wiped unless keepSave, then LandScene until HomeScene is up.
	/// </summary>
	protected static void Boot(bool keepSave = false)
	{
		Host.Reset();
		Host.InternetReachable = true;
		if (!keepSave && Directory.Exists(SaveRoot)) Directory.Delete(SaveRoot, true);
		foreach (var type in new[] { typeof(SaveData), typeof(ConfigData), typeof(NotificationCenter), typeof(GameManange), typeof(KillTipsManager) })
			foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
				if (field.FieldType == type && !field.IsInitOnly) field.SetValue(null, null);
		Scenes.Register();
		Host.LoadSceneNow("LandScene");
		for (int i = 0; i < 50 && SceneManager.GetActiveScene().name != "HomeScene"; i++) Host.Step();
		Run(0.1f);
	}

	protected static void Run(float seconds)
	{
		Host.RunSeconds(seconds);
	}

	protected static GameObject Go(string path)
	{
		GameObject go = GameObject.Find(path);
		Assert.True(go != null, "no active object " + path);
		return go;
	}

	protected static T C<T>(string path) where T : Component
	{
		return Go(path).GetComponent<T>();
	}

	/// <summary>
	/// The player's call command (a tap where the method is OnPointerClick), then a few frames.
	/// </summary>
	protected static void Call(string path, string method, params object[] args)
	{
		Program.Call(Go(path), method, args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture)).ToList());
		Run(0.1f);
	}

	protected static SaveData Save
	{
		get { return SaveData.GetInstance(); }
	}
}
