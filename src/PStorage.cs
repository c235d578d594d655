using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads every manager's saved state at start, saves each one that has changed while the game
/// runs, and copies them all to and from the cloud.
/// </summary>
public class PStorage : MonoBehaviour
{
	public delegate void funcResult(bool success);

	public void Load()
	{
		GSingletonMono<PWorldMapManager>.Inst.Load(false);
		GSingletonMono<PUserManager>.Inst.Load(false);
		GSingletonMono<PItemManager>.Inst.Load(false);
		GSingletonMono<PShopManager>.Inst.Load(false);
		GSingletonMono<PMailBoxManager>.Inst.Load(false);
		GSingletonMono<PQuestManager>.Inst.Load(false);
		GSingletonMono<PLabManager>.Inst.Load(false);
		GSingletonMono<PBattleZoneManager>.Inst.Load(false);
		GSingletonMono<PTutorialManager>.Inst.Load(false);
	}

	/// <summary>
	/// Saves the changed managers; true when anything was written.
	/// </summary>
	public bool Save()
	{
		bool saved = false;
		saved |= GSingletonMono<PWorldMapManager>.Inst.Save(false);
		saved |= GSingletonMono<PUserManager>.Inst.Save(false);
		saved |= GSingletonMono<PItemManager>.Inst.Save(false);
		saved |= GSingletonMono<PShopManager>.Inst.Save(false);
		saved |= GSingletonMono<PMailBoxManager>.Inst.Save(false);
		saved |= GSingletonMono<PQuestManager>.Inst.Save(false);
		saved |= GSingletonMono<PLabManager>.Inst.Save(false);
		saved |= GSingletonMono<PBattleZoneManager>.Inst.Save(false);
		saved |= GSingletonMono<PTutorialManager>.Inst.Save(false);
		if (saved)
		{
			GCryptPlayerPrefs.Save();
		}
		return saved;
	}

	void Update()
	{
		Save();
	}

	public void SaveCloud(funcResult cb)
	{
		GSingletonMono<PWorldMapManager>.Inst.Save(true);
		GSingletonMono<PUserManager>.Inst.Save(true);
		GSingletonMono<PItemManager>.Inst.Save(true);
		GSingletonMono<PShopManager>.Inst.Save(true);
		GSingletonMono<PMailBoxManager>.Inst.Save(true);
		GSingletonMono<PQuestManager>.Inst.Save(true);
		GSingletonMono<PLabManager>.Inst.Save(true);
		GSingletonMono<PBattleZoneManager>.Inst.Save(true);
		GSingletonMono<PTutorialManager>.Inst.Save(true);
		GSingletonMono<GVBCloudServiceManager>.Inst.Save(success => cb(success));
	}

	/// <summary>
	/// Fails, changing nothing, when the cloud has nothing saved.
	/// </summary>
	public void LoadCloud(funcResult cb)
	{
		GSingletonMono<GVBCloudServiceManager>.Inst.Load(success =>
		{
			if (success)
			{
				GSingletonMono<PUserManager>.Inst.Load(true);
				GSingletonMono<PItemManager>.Inst.Load(true);
				GSingletonMono<PShopManager>.Inst.Load(true);
				GSingletonMono<PMailBoxManager>.Inst.Load(true);
				GSingletonMono<PQuestManager>.Inst.Load(true);
				GSingletonMono<PLabManager>.Inst.Load(true);
				GSingletonMono<PBattleZoneManager>.Inst.Load(true);
				GSingletonMono<PTutorialManager>.Inst.Load(true);
				GSingletonMono<PWorldMapManager>.Inst.Load(true);
			}
			cb(success);
		});
	}

	// The managers' values go to the cloud store or to PlayerPrefs, by the cloud flag of their
	// Save and Load.
	public static void SetString(bool cloud, string key, string value)
	{
		if (cloud) GSingletonMono<GVBCloudServiceManager>.Inst.SetString(key, value);
		else GCryptPlayerPrefs.SetString(key, value);
	}

	public static string GetString(bool cloud, string key, string defaultValue)
	{
		if (cloud) return GSingletonMono<GVBCloudServiceManager>.Inst.GetString(key, defaultValue);
		return GCryptPlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetInt(bool cloud, string key, int value)
	{
		SetString(cloud, key, value.ToString());
	}

	public static int GetInt(bool cloud, string key, int defaultValue)
	{
		return GValueParse.IntParse(GetString(cloud, key, defaultValue.ToString()));
	}

	// A list is kept as its items' texts joined by '|'.
	public static void SetList<T>(bool cloud, string key, IEnumerable<T> list)
	{
		SetString(cloud, key, string.Join("|", list));
	}

	public static string[] GetList(bool cloud, string key)
	{
		string str = GetString(cloud, key, string.Empty);
		return string.IsNullOrEmpty(str) ? new string[0] : str.Split('|');
	}
}
