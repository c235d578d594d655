/*
 * Click handler that logs and opens the daily gift popup.
 */
using UnityEngine;

public class PHudDailyGift : PUIBase
{
	public void OnClick()
	{
		Debug.Log ("PHudDailyGift:OnClick()");
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupDailyGift.gameObject.SetActive (true);
	}
}
