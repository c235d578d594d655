using UnityEngine;

/// <summary>
/// Roulette table row (Csv/Roulette): one slot of the wheel, with the animator trigger that stops
/// on it; count 0 (type Total) is a blank.
/// </summary>
public class PRoulette : PCsvRow
{
	int m_nSeq;
	string m_sAni;
	string m_sDesc;
	string m_sKr;
	string m_sJp;
	string m_sEn;
	int m_nCount;
	PItemManager.E_TYPE m_eType;

	public int seq { get { return m_nSeq; } }
	public string ani { get { return m_sAni; } }
	public string desc { get { return m_sDesc; } }
	public string kr { get { return m_sKr; } }
	public string jp { get { return m_sJp; } }
	public string en { get { return m_sEn; } }
	public int count { get { return m_nCount; } }
	public PItemManager.E_TYPE type { get { return m_eType; } }

	// seq,ani,desc,kr,jp,en,count,type
	public override void Parse( string[] cols )
	{
		m_nSeq   = GetInt( cols, 0 );
		m_sAni   = GetString( cols, 1 );
		m_sDesc  = GetString( cols, 2 );
		m_sKr    = GetString( cols, 3 );
		m_sJp    = GetString( cols, 4 );
		m_sEn    = GetString( cols, 5 );
		m_nCount = GetInt( cols, 6 );
		m_eType  = GetItemType( cols, 7 );
	}
}
