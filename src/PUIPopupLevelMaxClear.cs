/*
 * A popup whose confirm button only logs and hides it.
 */
using UnityEngine;

public class PUIPopupLevelMaxClear : PUIBase
{
	public void OnConfirm()
	{
		Debug.Log("PUIPopupLevelMaxClear:OnConfirm()");
		this.gameObject.SetActive(false);
	}
}
