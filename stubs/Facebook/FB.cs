// Stand-in for the Facebook SDK's FB class (namespaces Facebook and Facebook.Unity): only whether the local stand-in user is logged in.
namespace Facebook.Unity
{
	public static class FB
	{
		public static bool IsLoggedIn { get; set; }
	}
}
