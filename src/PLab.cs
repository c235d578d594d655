using UnityEngine;

/// <summary>
/// Lab table row (Csv/Lab): what lab slot seq makes, how many, in how many minutes, and the clover
/// price of finishing at once.
/// </summary>
public class PLab : PCsvRow
{
	int m_nSeq;
	int m_nCount;
	string m_sDesc;
	string m_sDescJp;
	string m_sDescEn;
	int m_nMin;
	int m_nClover;
	string m_sPrefab;

	public int seq { get { return m_nSeq; } }
	public int count { get { return m_nCount; } }
	public string desc { get { return m_sDesc; } }
	public string descJp { get { return m_sDescJp; } }
	public string descEn { get { return m_sDescEn; } }
	public int min { get { return m_nMin; } }
	public int clover { get { return m_nClover; } }
	public string prefab { get { return m_sPrefab; } }

	// seq,count,desc,descJp,descEn,min,clover,prefab
	public override void Parse( string[] cols )
	{
		m_nSeq    = GetInt( cols, 0 );
		m_nCount  = GetInt( cols, 1 );
		m_sDesc   = GetString( cols, 2 );
		m_sDescJp = GetString( cols, 3 );
		m_sDescEn = GetString( cols, 4 );
		m_nMin    = GetInt( cols, 5 );
		m_nClover = GetInt( cols, 6 );
		m_sPrefab = GetString( cols, 7 );
	}
}
