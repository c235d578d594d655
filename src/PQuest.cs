using UnityEngine;

/// <summary>
/// Quest table row (Csv/Quest): shown from map level lv on; done when PQuestManager.AddCount has
/// counted category/key up to count; pays clover.
/// </summary>
public class PQuest : PCsvRow
{
	int m_nSeq;
	int m_nLv;
	string m_sCategory;
	string m_sKey;
	int m_nCount;
	int m_nClover;
	string m_sDesc;

	public int seq { get { return m_nSeq; } }
	public int lv { get { return m_nLv; } }
	public string category { get { return m_sCategory; } }
	public string key { get { return m_sKey; } }
	public int count { get { return m_nCount; } }
	public int clover { get { return m_nClover; } }

	// seq,lv,category,key,count,clover,desc
	public override void Parse( string[] cols )
	{
		m_nSeq      = GetInt( cols, 0 );
		m_nLv       = GetInt( cols, 1 );
		m_sCategory = GetString( cols, 2 );
		m_sKey      = GetString( cols, 3 );
		m_nCount    = GetInt( cols, 4 );
		m_nClover   = GetInt( cols, 5 );
		m_sDesc     = GetString( cols, 6 );
	}

	/// <summary>
	/// The icon prefab, one per category and key, e.g. "Prefabs/Quest/Contents-Lab".
	/// </summary>
	public string GetPrefabName()
	{
		return string.Format( "Prefabs/Quest/{0}-{1}", m_sCategory, m_sKey );
	}

	public override string ToString()
	{
		return m_sDesc;
	}
}
