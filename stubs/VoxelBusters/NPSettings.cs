// Stand-in for the native plugin's NPSettings entry point: only the application settings.
namespace VoxelBusters.NativePlugins
{
	public static class NPSettings
	{
		public static readonly ApplicationSettings Application = new ApplicationSettings();
	}
}
