// Stand-in for the native plugin's notification types that an app registers for.
namespace VoxelBusters.NativePlugins
{
	[System.Flags]
	public enum NotificationType
	{
		None = 0,
		Badge = 1,
		Sound = 2,
		Alert = 4,
	}
}
