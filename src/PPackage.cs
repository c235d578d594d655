/*
 * Describes a package: a prefab name, berry price and description held in lazily created
 * GCryptValue wrappers, a plain index, and a list of PPackageItem entries that Add appends one at
 * a time.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 다양한 아이템 구성의 패키지
/// </summary>
public class PPackage
{
	private GCryptValue<string> m_cvPrefab ;
	private GCryptValue<int> m_cvBerry ;
	private GCryptValue<string>	m_cvDesc;
	public int index = 0;

	/// <summary>
	/// Starts empty for every package; both Add and direct access to the list change it.
	/// </summary>
	public List<PPackageItem> items = new List<PPackageItem> ();

	public PPackage ()
	{
	}

	/// <summary>
	/// desc is not set here, so it reads back as a fresh wrapper's default until it is assigned.
	/// </summary>
	public PPackage (string prefabName, int berry, int index )
	{
		this.prefabName = prefabName;
		this.berry = berry;
		this.index = index;
	}


	public string prefabName
	{
		get {
			if (null == m_cvPrefab) {
				m_cvPrefab = new GCryptValue<string>();
			}
			return m_cvPrefab.value;
		}
		set {
			if (null == m_cvPrefab) {
				m_cvPrefab = new GCryptValue<string>();
			}
			m_cvPrefab.value = value;
		}
	}


	public int berry
	{
		get {
			if (null == m_cvBerry) {
				m_cvBerry = new GCryptValue<int>();
			}
			return m_cvBerry.value;
		}
		set {
			if (null == m_cvBerry) {
				m_cvBerry = new GCryptValue<int>();
			}
			m_cvBerry.value = value;
		}
	}

	/// <summary>
	/// 아이템 설명
	/// </summary>
	public string desc
	{
		get {
			if (null == m_cvDesc) {
				m_cvDesc = new GCryptValue<string>();
			}
			return m_cvDesc.value;
		}
		set {
			if (null == m_cvDesc) {
				m_cvDesc = new GCryptValue<string>();
			}
			m_cvDesc.value = value;
		}
	}

	/// <summary>
	/// Duplicates are allowed; each call appends a new entry in call order.
	/// </summary>
	public void  Add (string itemPrefab, PItemManager.E_TYPE type, int count )
	{
		items.Add (new PPackageItem(itemPrefab, type, count));
	}
}
