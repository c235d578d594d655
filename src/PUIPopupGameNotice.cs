/*
 * Game notice popup that registers with PEscapeManager while enabled and logs an analytics event
 * when closed. It offers three actions, each opening a separate popup held by PWorldMapUIManager
 * while this popup stays open.
 */
using UnityEngine;

public class PUIPopupGameNotice : PUIBase {

	public void OnClose() {
		Debug.Log("PUIPopupGameNotice:OnClose()");

		gameObject.SetActive(false);


		// The close event is logged with value 0.
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "GameNotice", "Close GameNotice", 0);
	}
	
	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");

		Debug.Log("PUIPopupGameNotice:OnEnable()");
	}

	public void ShowGameNotice_Cafe() {
		GSingletonMono<PWorldMapUIManager>.Inst.uiShowGameNotice_Cafe.gameObject.SetActive(true);
	}

	public void ShowGameNotice_Review() {
		GSingletonMono<PWorldMapUIManager>.Inst.uiShowGameNotice_Review.gameObject.SetActive(true);
	}

	public void ShowGameNotice_Coupon() {
		GSingletonMono<PWorldMapUIManager>.Inst.uiShowGameNotice_Coupon.gameObject.SetActive(true);
	}
}
