// Stand-in for the native plugin's cloud key-value store: values are kept in memory and saved to "cloud.json" in the working folder.
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public class GVBCloudServiceManager : MonoBehaviour
{
	public delegate void funcResult(bool success);

	const string FILE_NAME = "cloud.json";

	private Dictionary<string, string> m_dic = null;

	Dictionary<string, string> Values
	{
		get
		{
			if (m_dic == null)
			{
				m_dic = ReadFile();
				if (m_dic == null)
				{
					m_dic = new Dictionary<string, string>();
				}
			}
			return m_dic;
		}
	}

	public void SetString(string key, string value)
	{
		Values[key] = value;
	}

	public void SetInt(string key, int value)
	{
		Values[key] = value.ToString();
	}

	public string GetString(string key, string defaultValue)
	{
		string value;
		if (Values.TryGetValue(key, out value))
		{
			return value;
		}
		return defaultValue;
	}

	public int GetInt(string key, int defaultValue)
	{
		int value;
		if (int.TryParse(GetString(key, null), out value))
		{
			return value;
		}
		return defaultValue;
	}

	/// <summary>
	/// Writes every value set so far to the cloud file.
	/// </summary>
	public void Save(funcResult callback)
	{
		bool success = true;
		try
		{
			File.WriteAllText(FILE_NAME, JsonSerializer.Serialize(Values));
		}
		catch (System.Exception e)
		{
			Debug.LogError("GVBCloudServiceManager:Save() " + e.Message);
			success = false;
		}
		Debug.Log("GVBCloudServiceManager:Save() success=" + success);
		if (callback != null)
		{
			callback(success);
		}
	}

	/// <summary>
	/// Reads the values back from the cloud file; answers false, and keeps the values in memory,
	/// when nothing was ever saved or the file cannot be read.
	/// </summary>
	public void Load(funcResult callback)
	{
		Dictionary<string, string> dic = ReadFile();
		if (dic != null)
		{
			m_dic = dic;
		}
		Debug.Log("GVBCloudServiceManager:Load() success=" + (dic != null));
		if (callback != null)
		{
			callback(dic != null);
		}
	}

	static Dictionary<string, string> ReadFile()
	{
		if (!File.Exists(FILE_NAME))
		{
			return null;
		}
		try
		{
			return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FILE_NAME));
		}
		catch (System.Exception e)
		{
			Debug.LogError("GVBCloudServiceManager: cannot read " + FILE_NAME + ": " + e.Message);
			return null;
		}
	}
}
