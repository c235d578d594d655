// Stand-in for the native plugin's NPBinding entry point: the game-services and utility bindings.
namespace VoxelBusters.NativePlugins
{
	public static class NPBinding
	{
		public static readonly GameServices GameServices = new GameServices();
		public static readonly Utility Utility = new Utility();
	}
}
