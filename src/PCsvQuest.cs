/*
 * Quest table; it adds no lookup, so rows are reached through list.
 */
using UnityEngine;

public class PCsvQuest : PCsvTable<PQuest>
{
	public PCsvQuest() : base( "Csv/Quest" )
	{
	}
}
