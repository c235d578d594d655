using UnityEngine;

/// <summary>
/// PlayerPrefs under the game's keys; values are kept as they are.
/// </summary>
public static class GCryptPlayerPrefs
{
	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}

	public static string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}
}
