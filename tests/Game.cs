using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene as the console host does, from a fresh save, and plays it with the host's commands.
/// </summary>
public static class Game
{
	public static void Load(string scene, int seed = 1)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Random.InitState(seed);
		foreach (KeyCode key in System.Enum.GetValues(typeof(KeyCode))) Engine.Release(key);
		Scenes.Register();
		Application.LoadLevel(scene);
		Engine.RunFrame(Host.Frame);
	}

	public static string Do(params string[] lines)
	{
		string output = null;
		foreach (string line in lines) output = Host.Run(line);
		return output;
	}
}
