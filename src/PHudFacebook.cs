/*
 * Shares the game to Facebook from a HUD button when the Facebook manager reports a connection;
 * otherwise it shows the connect-first popup. The share texts are chosen by the current
 * localization language. The share callback opens a confirmation popup only when the share
 * succeeds.
 */
using UnityEngine;
using Facebook;
using Facebook.Unity;

public class PHudFacebook : PUIBase
{
	public void OnClick()
	{
		if (GSingletonMono<GFaceBookManager>.Inst.connected) {
			// Only Korean and Japanese have their own texts; every other language falls to the
			// English ones.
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

	private void OnFaceBookAppInviteCB(string error, bool IsCancelled)
	{
	}

	private void OnFaceBookShareCB(string postID, string error, bool IsCancelled)
	{
		// A cancelled share or any non-empty error shows nothing; only a clean completion opens
		// the shared popup.
		if (IsCancelled || string.IsNullOrEmpty(error) == false) {
		} else {
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupFBShared.gameObject.SetActive (true);
		}
	}
}
