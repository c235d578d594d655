/*
 * Reward level table; GetRandom picks any row, null when it is empty.
 */
using UnityEngine;

public class PCsvRewardLevel : PCsvTable<PRewardLevel>
{
	public PCsvRewardLevel() : base( "Csv/RewardLevel" )
	{
	}

	public PRewardLevel GetRandom()
	{
		return PickRandom( list );
	}
}
