using System.Globalization;
using PathologicalGames;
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

	/// <summary>Opens level 1 from the menu.</summary>
	public static GameManager Battle(int seed = 1)
	{
		Load("Menu", seed);
		Do("click level1");
		return GameManager.instance;
	}

	public static string Do(params string[] lines)
	{
		string output = null;
		foreach (string line in lines) output = Host.Run(line);
		return output;
	}

	public static string Wait(float seconds)
	{
		return Host.Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>Brings a unit out of the "Enemy" pool as the waves and the ally buttons do.</summary>
	public static T Spawn<T>(float x, float y = -1) where T : CharacterData
	{
		T unit = PoolManager.Pools["Enemy"].Spawn(typeof(T).Name, new Vector3(x, y, 0), Quaternion.identity).GetComponent<T>();
		unit.Init();
		return unit;
	}

	public static T[] All<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>();
	}
}
