/*
 * Roulette table; GetRandom picks any row, null when it is empty.
 */
using UnityEngine;

public class PCsvRoulette : PCsvTable<PRoulette>
{
	public PCsvRoulette() : base( "Csv/Roulette" )
	{
	}

	public PRoulette GetRandom()
	{
		return PickRandom( list );
	}
}
