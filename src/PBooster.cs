/*
 * Each row of the booster table becomes one instance through Parse, which reads eight columns by
 * position into fields that the properties only expose; PCsvBooster.Get finds a row by its type.
 */
using UnityEngine;

/// <summary>
/// Booster table row (Csv/Booster): price in berries and count of one purchase of a booster.
/// </summary>
public class PBooster : PCsvRow
{
	PItemManager.E_TYPE m_eType;
	string m_sName;
	int m_nPrice;
	int m_nCount;
	string m_sDesc;
	string m_sDescJp;
	string m_sDescEn;
	string m_sPrefab;

	public PItemManager.E_TYPE type { get { return m_eType; } }
	public string name { get { return m_sName; } }
	public int price { get { return m_nPrice; } }
	public int count { get { return m_nCount; } }
	public string desc { get { return m_sDesc; } }
	public string descJp { get { return m_sDescJp; } }
	public string descEn { get { return m_sDescEn; } }
	public string prefab { get { return m_sPrefab; } }

	// type,name,price,count,desc,descJp,descEn,prefab
	public override void Parse( string[] cols )
	{
		// A blank type column, or one that names no E_TYPE member, parses as E_TYPE.Total, the
		// value that means no item.
		m_eType   = GetItemType( cols, 0 );
		m_sName   = GetString( cols, 1 );
		m_nPrice  = GetInt( cols, 2 );
		m_nCount  = GetInt( cols, 3 );
		m_sDesc   = GetString( cols, 4 );
		m_sDescJp = GetString( cols, 5 );
		// The three descriptions are kept side by side, one per column, and none is chosen here.
		m_sDescEn = GetString( cols, 6 );
		m_sPrefab = GetString( cols, 7 );
	}
}
