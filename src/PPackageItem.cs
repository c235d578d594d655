/*
 * One entry in a PPackage: a prefab name, item type and count, each kept in a GCryptValue wrapper
 * created on first get or set, so a default-constructed item reads back the wrappers' defaults.
 */
using UnityEngine;

/// <summary>
/// 패키지 구성 아이템
/// </summary>
public class PPackageItem
{
	private GCryptValue<string> m_cvPrefab ;
	private GCryptValue<int> m_cvType ;
	private GCryptValue<int> m_cvCount ;

	public PPackageItem ()
	{
	}

	public PPackageItem (string prefabName, PItemManager.E_TYPE type, int count)
	{
		this.prefabName = prefabName;
		this.type = type;
		this.count = count;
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

	/// <summary>
	/// Stored as the enum's int value and cast back on read, so any int the wrapper holds comes
	/// back as an E_TYPE, even one that matches no enum member.
	/// </summary>
	public PItemManager.E_TYPE type
	{
		get {
			if (null == m_cvType) {
				m_cvType = new GCryptValue<int>();
			}
			return (PItemManager.E_TYPE)m_cvType.value;
		}
		set {
			if (null == m_cvType) {
				m_cvType = new GCryptValue<int>();
			}
			m_cvType.value = (int)value;
		}
	}

	public int count
	{
		get {
			if (null == m_cvCount) {
				m_cvCount = new GCryptValue<int>();
			}
			return m_cvCount.value;
		}
		set {
			if (null == m_cvCount) {
				m_cvCount = new GCryptValue<int>();
			}
			m_cvCount.value = value;
		}
	}
}
