/*
 * Daily gift table: a row by seq, or any row at random; null when none.
 */
using UnityEngine;

public class PCsvDailyGift : PCsvTable<PDailyGift>
{
	public PCsvDailyGift() : base( "Csv/DailyGift" )
	{
	}

	public PDailyGift Get( int seq )
	{
		return Find( x => x.seq == seq );
	}

	public PDailyGift GetRandom()
	{
		return PickRandom( list );
	}
}
