using UnityEngine;

/// <summary>
/// Level reward table row (Csv/RewardLevel): one item a reward level can give.
/// </summary>
public class PRewardLevel : PCsvRow
{
	int m_nSeq;
	PItemManager.E_TYPE m_eItemType;

	public int seq { get { return m_nSeq; } }
	public PItemManager.E_TYPE itemType { get { return m_eItemType; } }

	// seq,itemType
	public override void Parse( string[] cols )
	{
		m_nSeq      = GetInt( cols, 0 );
		m_eItemType = GetItemType( cols, 1 );
	}
}
