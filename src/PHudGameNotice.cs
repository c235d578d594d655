using UnityEngine;

public class PHudGameNotice : PUIBase
{
	void Start()
	{
		#if UNITY_ANDROID
		if (Application.bundleIdentifier == "com.dramevan.pvz2lt")
		{
			this.gameObject.SetActive(false);
		}
		#endif
	}
	public void OnClick()
	{
		Debug.Log ("PHudGameNotice:OnClick()");
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupGameNotice.gameObject.SetActive (true);
	}
}
