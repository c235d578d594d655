/*
 * A booster item with a day count and a clover amount, both kept in GCryptValue wrappers created
 * on first get or set, like the base class fields.
 */
using UnityEngine;

/// <summary>
/// 서비스 아이템
/// </summary>
public class PVipItem : PBoosterItem
{
	private GCryptValue<int> m_cvClover ;
	private GCryptValue<int> m_cvDay ;

	public PVipItem ()
	{		
	}

	/// <summary>
	/// Unlike the base constructor, it sets seq and always leaves desc null.
	/// </summary>
	public PVipItem (int seq, string prefabName, string itemName, PItemManager.E_TYPE type, int count, int berry, int day, int clover)
	{
		this.seq = seq;
		this.prefabName = prefabName;
		this.itemName = itemName;
		this.type = type;
		this.count = count;
		this.berry = berry;
		this.desc = null;
		this.day = day;
		this.clover = clover;
	}


	/// <summary>
	/// Reads as a fresh wrapper's default until it is first set.
	/// </summary>
	public int clover
	{
		get {
			if (null == m_cvClover) {
				m_cvClover = new GCryptValue<int>();
			}
			return m_cvClover.value;
		}
		set {
			if (null == m_cvClover) {
				m_cvClover = new GCryptValue<int>();
			}
			m_cvClover.value = value;
		}
	}
	public int day
	{
		get {
			if (null == m_cvDay) {
				m_cvDay = new GCryptValue<int>();
			}
			return m_cvDay.value;
		}
		set {
			if (null == m_cvDay) {
				m_cvDay = new GCryptValue<int>();
			}
			m_cvDay.value = value;
		}
	}

}
