using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Which first-purchase discounts were bought; each can be bought once.
/// </summary>
public class PShopManager : MonoBehaviour
{
	public bool changed { get; set; }

	private Dictionary<int, GCryptValue<bool>> m_hashBuyFirst = new Dictionary<int, GCryptValue<bool>>();

	public bool isAlreadyBuyFirst(int seq)
	{
		GCryptValue<bool> val = null;
		return m_hashBuyFirst.TryGetValue(seq, out val) && val.value;
	}

	public void BuyFirst(int seq)
	{
		m_hashBuyFirst[seq] = new GCryptValue<bool>(true);
		changed = true;
	}

	public bool Save(bool cloud)
	{
		if (false == cloud && false == changed) return false;
		PStorage.SetString(cloud, "pvz_shop_m_hashBuyFirst", PCommon.Dic2String<int, bool>(m_hashBuyFirst));
		if (false == cloud) changed = false;
		return true;
	}

	public void Load(bool cloud)
	{
		PCommon.String2Dic(m_hashBuyFirst, PStorage.GetString(cloud, "pvz_shop_m_hashBuyFirst", string.Empty));
		changed = cloud;
	}
}
