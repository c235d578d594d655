using UnityEngine;

/// <summary>
/// Daily gift table row (Csv/DailyGift): the item, its wait in minutes, and the clover price of
/// skipping the wait.
/// </summary>
public class PDailyGift : PCsvRow
{
	int m_nSeq;
	string m_sDesc;
	string m_sDescJp;
	string m_sDescEn;
	int m_nCount;
	PItemManager.E_TYPE m_eItemType;
	int m_nRemainTime;
	int m_nClover;

	public int seq { get { return m_nSeq; } }
	public string desc { get { return m_sDesc; } }
	public string descJp { get { return m_sDescJp; } }
	public string descEn { get { return m_sDescEn; } }
	public int count { get { return m_nCount; } }
	public PItemManager.E_TYPE itemType { get { return m_eItemType; } }
	public int remainTime { get { return m_nRemainTime; } }
	public int clover { get { return m_nClover; } }

	// seq,desc,descJp,descEn,count,itemType,remainTime,clover
	public override void Parse( string[] cols )
	{
		m_nSeq        = GetInt( cols, 0 );
		m_sDesc       = GetString( cols, 1 );
		m_sDescJp     = GetString( cols, 2 );
		m_sDescEn     = GetString( cols, 3 );
		m_nCount      = GetInt( cols, 4 );
		m_eItemType   = GetItemType( cols, 5 );
		m_nRemainTime = GetInt( cols, 6 );
		m_nClover     = GetInt( cols, 7 );
	}
}
