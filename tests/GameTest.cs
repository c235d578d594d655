using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from nothing, in a folder of its own (PlayerPrefs and the cloud file live
/// there), with the host's scenes registered and the log kept.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> log = new List<string>();
	readonly string m_folder;
	readonly string m_previous;

	protected GameTest()
	{
		Runtime.Reset();
		m_previous = Directory.GetCurrentDirectory();
		m_folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(m_folder);
		Directory.SetCurrentDirectory(m_folder);
		PlayerPrefs.Reload();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Debug.output = line => log.Add(line);
		Scenes.Register();
	}

	public void Dispose()
	{
		Runtime.Reset();
		Debug.output = Console.WriteLine;
		Directory.SetCurrentDirectory(m_previous);
		Directory.Delete(m_folder, true);
	}

	/// <summary>Loads the scene and runs it until it settles.</summary>
	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Program.Settle();
	}

	/// <summary>A host command, as typed.</summary>
	protected static string Do(string command)
	{
		return Program.Command(command);
	}

	/// <summary>
	/// On the map, plays each stage from the current level to the one before lv and clears it at
	/// grade 3, releasing the lock after stage 16 by its 16 flowers.
	/// </summary>
	protected static void PlayTo(int lv)
	{
		for (int id = GSingletonMono<PWorldMapManager>.Inst.Lv; id < lv; id++)
		{
			Do("click Stage-" + id + " OnClickStage");
			Do("click Popups/uiPopupLevel OnGo");
			Do("click Play Clear 20000 3");
			Do("click InGame/uiPopupLevelClear OnNextLevel");
			if (16 == id)
			{
				Do("click Lock-16-1 OnClickStage");
				Do("click Popups/uiPopupLevelLocked OnReleaseByFlower");
			}
		}
	}

	protected static T Inst<T>() where T : MonoBehaviour
	{
		return GSingletonMono<T>.Inst;
	}

	protected static PWorldMapUIManager UI
	{
		get { return GSingletonMono<PWorldMapUIManager>.Inst; }
	}
}
