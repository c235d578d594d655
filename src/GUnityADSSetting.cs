/*
 * Copies the inspector-set iOS and Android game IDs and the test-mode flag into the
 * GUnityADSManager singleton when this component starts.
 */
using UnityEngine;

public class GUnityADSSetting : MonoBehaviour
{

	public string iosGameID;
	public string aosGameID;
	public bool enableTestMode = false;

	// Use this for initialization
	void Start ()
	{
		GSingletonMono<GUnityADSManager>.Inst.iosGameID = iosGameID;
		GSingletonMono<GUnityADSManager>.Inst.aosGameID = aosGameID;
		GSingletonMono<GUnityADSManager>.Inst.enableTestMode = enableTestMode;
	}
}
