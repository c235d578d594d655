/*
 * Confirmation popup that registers itself with PEscapeManager under OnClickOk while enabled, and
 * closes itself when OK is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PUIPopupFBConnected : PUIBase {

	// Use this for initialization
	public override void OnEnable ()
	{
		base.OnEnable ();
		PEscapeManager.Inst.Push(this.gameObject, "OnClickOk");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void OnClickOk()
	{
		this.gameObject.SetActive(false);
	}
}
