using UnityEngine;

/// <summary>
/// Battle zone message table row (Csv/BattlezoneMsg): a message for rival seq after a win or a
/// loss.
/// </summary>
public class PBattlezoneMsg : PCsvRow
{
	int m_nSeq;
	bool m_isWin;
	string m_sMsg;

	public int seq { get { return m_nSeq; } }
	public bool win { get { return m_isWin; } }
	public string msg { get { return m_sMsg; } }

	// seq,win,msg (win is 1 or 0)
	public override void Parse( string[] cols )
	{
		m_nSeq  = GetInt( cols, 0 );
		m_isWin = 0 != GetInt( cols, 1 );
		m_sMsg  = GetString( cols, 2 );
	}
}
