// Stand-in for the native plugin's application settings: the store identifier of the app.
namespace VoxelBusters.NativePlugins
{
	public class ApplicationSettings
	{
		public string StoreIdentifier { get; set; } = "com.example.puzzle";
	}
}
