using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The booster stock, and the icons of every item type.
/// </summary>
public class PItemManager : MonoBehaviour
{
	/// <summary>
	/// The boosters (0..5, prefab "Booster-" + value), then the wallet's items; Total is none.
	/// </summary>
	public enum E_TYPE
	{
		PetDelete,
		ChangePos,
		MoveInc,
		Cross,
		Bomb,
		Unicorn,
		Heart,
		Berry,
		Clover,
		Total,
	}

	public bool changed { get; set; }

	private Dictionary<int, GCryptValue<int>> m_hashAmount = new Dictionary<int, GCryptValue<int>>();

	public void Add(E_TYPE type, int count)
	{
		GCryptValue<int> val = null;
		if (false == m_hashAmount.TryGetValue((int)type, out val))
		{
			val = new GCryptValue<int>();
			m_hashAmount.Add((int)type, val);
		}
		val.value += count;
		changed = true;
	}

	public int GetAmount(E_TYPE type)
	{
		GCryptValue<int> val = null;
		if (m_hashAmount.TryGetValue((int)type, out val))
		{
			return val.value;
		}
		return 0;
	}

	/// <summary>
	/// The item's prefab name, e.g. "Booster-4" for Bomb and "Heart" for Heart; empty for Total.
	/// </summary>
	public static string GetPrefabName(E_TYPE type)
	{
		if (E_TYPE.Heart > type) return "Booster-" + (int)type;
		if (E_TYPE.Total == type) return string.Empty;
		return type.ToString();
	}

	/// <summary>
	/// The booster type of a prefab name; Total for any other name.
	/// </summary>
	public static E_TYPE GetTypeByPrefabName(string prefab)
	{
		for (E_TYPE type = E_TYPE.PetDelete; type < E_TYPE.Heart; type++)
		{
			if (GetPrefabName(type) == prefab) return type;
		}
		return E_TYPE.Total;
	}

	/// <summary>
	/// A pooled icon of the item under the parent; null for Total or a missing prefab.
	/// </summary>
	public static GameObject MakeBoosterIcon(E_TYPE type, Transform parent)
	{
		if (E_TYPE.Total == type) return null;
		string path = (E_TYPE.Heart > type ? "Prefabs/Booster/" : "Prefabs/Item/") + GetPrefabName(type);
		return GSingletonMono<GPoolManager>.Inst.Add(path, parent);
	}

	public bool Save(bool cloud)
	{
		if (false == cloud && false == changed) return false;
		PStorage.SetString(cloud, "pvz_item_m_hashAmount", PCommon.Dic2String<int, int>(m_hashAmount));
		if (false == cloud) changed = false;
		return true;
	}

	public void Load(bool cloud)
	{
		PCommon.String2Dic(m_hashAmount, PStorage.GetString(cloud, "pvz_item_m_hashAmount", string.Empty));
		changed = cloud;
	}
}
