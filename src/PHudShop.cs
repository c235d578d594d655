/*
 * Click handler that logs and opens the item shop popup.
 */
using UnityEngine;

public class PHudShop : PUIBase
{
	public void OnClick()
	{
		Debug.Log ("PHudShop:OnClick()");
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupItemShop.gameObject.SetActive (true);
	}
}
