// Stand-in for the native plugin's utility binding: opening the store page is logged, not done.
namespace VoxelBusters.NativePlugins
{
	public class Utility
	{
		public void OpenStoreLink(string storeIdentifier)
		{
			UnityEngine.Debug.Log("NPBinding.Utility:OpenStoreLink(" + storeIdentifier + ")");
		}
	}
}
