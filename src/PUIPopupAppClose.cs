/*
 * Quit confirmation popup. While enabled it is registered with PEscapeManager under OnNo, and it
 * is unregistered on disable. OnYes quits the application, and OnNo hides the popup. The share
 * button posts the same localized Facebook share as the HUD Facebook button.
 */
using UnityEngine;

public class PUIPopupAppClose : PUIBase
{
	public override void OnEnable()
	{
		base.OnEnable();

		// Registers this object with method name OnNo on enable; OnDisable pops it, so Push and
		// Pop stay paired over each show and hide.
		GSingletonMono<PEscapeManager>.Inst.Push( this.gameObject, "OnNo" );
	}
	
	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( this.gameObject );
	}
	
	public void OnYes()
	{
		Debug.Log ("PUIPopupAppClose:OnYes()");

		Application.Quit();
	}

	public void OnNo()
	{
		Debug.Log ("PUIPopupAppClose:OnNo()");

		// Deactivating triggers OnDisable, which removes the popup from PEscapeManager.
		this.gameObject.SetActive (false);
	}

	public void OnClickShare()
	{
		if (GSingletonMono<GFaceBookManager>.Inst.connected) {
			// Korean and Japanese get their own texts; any other language uses the English ones.
			switch(Localization.language)
			{
			case "Korean":
				GSingletonMono<GFaceBookManager>.Inst.Share ("https://applink.example/share", "펫vs.좀비2 - 좀비 바이러스", "펫을 매칭해서 좀비를 공격하고, 마을을 구해주세요.", "당황하지 말고 매칭!!", "https://shortlink.example/play", OnFaceBookShareCB);
				break;
			case "Japanese":
				GSingletonMono<GFaceBookManager>.Inst.Share ("https://applink.example/share", "ペットvs.ゾンビ2 - ゾンビウイルス", "ペットをマッチングしてゾンビを攻撃し、村を救う。", "あわてずにマッチング！", "https://shortlink.example/play", OnFaceBookShareCB);
				break;
			default:
				GSingletonMono<GFaceBookManager>.Inst.Share ("https://applink.example/share", "Pet vs. Zombie 2 - Zombie Virus", "Attack the zombies by matching the pets and save the village.", "Do not panic! Just match!", "https://shortlink.example/play", OnFaceBookShareCB);
				break;
			}
		} else {
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupFBNeedConnection.gameObject.SetActive (true);
		}
	}	
	
	private void OnFaceBookShareCB(string postID, string error, bool IsCancelled)
	{
		// Only an uncancelled share with a null or empty error opens the shared popup.
		if (IsCancelled || string.IsNullOrEmpty(error) == false) {
		} else {
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupFBShared.gameObject.SetActive (true);
		}
	}
}
