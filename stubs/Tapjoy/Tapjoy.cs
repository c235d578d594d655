// Stand-in for the Tapjoy SDK's static entry point: only the push switch, which is logged.
namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static void SetPushNotificationDisabled(bool disabled)
		{
			UnityEngine.Debug.Log("Tapjoy:SetPushNotificationDisabled(" + disabled + ")");
		}
	}
}
