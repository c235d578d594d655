/*
 * Lab table; Get returns the first row with that seq, else null.
 */
using UnityEngine;

public class PCsvLab : PCsvTable<PLab>
{
	public PCsvLab() : base( "Csv/Lab" )
	{
	}

	public PLab Get( int seq )
	{
		return Find( x => x.seq == seq );
	}
}
