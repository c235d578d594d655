/*
 * Opens the roulette popup on click and requests tutorial 1 for the roulette.
 */
using UnityEngine;

public class PHudRoulette : PUIBase
{
	public void OnClick()
	{
		Debug.Log ("PHudRoulette:OnClick()");
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupRoulette.gameObject.SetActive (true);
		GSingletonMono<PTutorialManager>.Inst.Show (1, "Roulette" );
	}
}
