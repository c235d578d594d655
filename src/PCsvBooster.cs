/*
 * Booster table; Get returns the first row of that type, else null.
 */
using UnityEngine;

public class PCsvBooster : PCsvTable<PBooster>
{
	public PCsvBooster() : base( "Csv/Booster" )
	{
	}

	public PBooster Get( PItemManager.E_TYPE type )
	{
		return Find( x => x.type == type );
	}
}
