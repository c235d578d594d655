// Stand-in for the native plugin's signed-in game-services player: a local stand-in user.
namespace VoxelBusters.NativePlugins
{
	public class LocalUser
	{
		public string Identifier { get; set; }
	}
}
