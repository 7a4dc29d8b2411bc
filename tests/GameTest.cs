using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a cleared host, with the example's scenes and a new preferences file.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		Host.platform = RuntimePlatform.LinuxPlayer;
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Scenes.Register();
	}

	public void Dispose()
	{
		Host.Reset();
		File.Delete(PlayerPrefs.path);
		PlayerPrefs.path = null;
	}

	protected static bool Shows(string text) { return Host.drawn.Any(d => d.text == text); }

	protected static void Type(string keys)
	{
		foreach (char c in keys)
			Host.Click(c.ToString());
		Host.Click("Return");
		Host.Frame();
	}

	/// <summary>Opens Stage0 and runs its first frame.</summary>
	protected static RespawnBegin Stage()
	{
		Host.Open("Stage0");
		Host.Frame();
		return GameObject.Find("RespawnBegin").GetComponent<RespawnBegin>();
	}

	protected static GameObject Player { get { return GameObject.Find("Player"); } }

	protected static int Kills
	{
		get { return GameObject.Find("GameMaster").GetComponent<EnemyDown>().GetEnemyDown(); }
		set { GameObject.Find("GameMaster").GetComponent<EnemyDown>().SetEnemyDown(value); }
	}

	/// <summary>Puts a pooled zombie in the stage and runs a frame.</summary>
	protected static EnemyControl Place(GameObject zombie, Vector3 position)
	{
		zombie.transform.position = position;
		zombie.SetActive(true);
		Host.Frame();
		return zombie.GetComponent<EnemyControl>();
	}

	protected static GameObject Child(GameObject g, string name) { return g.transform.Find(name).gameObject; }
}
