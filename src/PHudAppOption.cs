/*
 * Click handler that activates the world map's app option popup.
 */
using UnityEngine;

public class PHudAppOption : PUIBase
{
	public void OnClick()
	{
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupAppOption.gameObject.SetActive (true);
	}
}
