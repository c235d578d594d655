// Stand-in for the Unity Ads wrapper: only the settings that GUnityADSSetting copies in.
using UnityEngine;

public class GUnityADSManager : MonoBehaviour
{
	public string iosGameID;
	public string aosGameID;
	public bool enableTestMode = false;
}
