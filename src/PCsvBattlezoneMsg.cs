using UnityEngine;
using System.Collections.Generic;

public class PCsvBattlezoneMsg : PCsvTable<PBattlezoneMsg>
{
	public PCsvBattlezoneMsg() : base( "Csv/BattlezoneMsg" )
	{
	}

	/// <summary>
	/// One of the win (or loss) messages of rival seq, picked at random; null when it has none.
	/// </summary>
	public string GetRandomMsg( bool win, int seq )
	{
		List<PBattlezoneMsg> rows = list.FindAll( x => x.win == win && x.seq == seq );
		PBattlezoneMsg row = PickRandom( rows );
		return null == row ? null : row.msg;
	}
}
