// Stand-in for the native plugin's game-services binding: only the signed-in local user.
namespace VoxelBusters.NativePlugins
{
	public class GameServices
	{
		public LocalUser LocalUser { get; private set; }

		public GameServices()
		{
			LocalUser = new LocalUser();
		}
	}
}
