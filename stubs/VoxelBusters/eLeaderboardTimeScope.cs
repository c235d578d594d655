// Stand-in for the native plugin's leaderboard time scopes.
namespace VoxelBusters.NativePlugins
{
	public enum eLeaderboardTimeScope
	{
		TODAY,
		WEEK,
		ALL_TIME,
	}
}
