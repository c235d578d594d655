/*
 * Asks the player to connect Facebook. OK closes the popup and starts a login, and a successful
 * login opens the connected popup; OnCancel, also named to PEscapeManager, just closes it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PUIPopupFBNeedConnection : PUIBase {

	// Use this for initialization
	public override void OnEnable ()
	{
		base.OnEnable ();
		PEscapeManager.Inst.Push(this.gameObject, "OnCancel");


	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void OnClickOk()
	{
		this.gameObject.SetActive(false);
		GSingletonMono<GFaceBookManager>.Inst.Login(OnFaceBookLoginCB);
	}

	public void OnCancel()
	{
		Debug.Log("FBNeedConnection: OnCancel");
		this.gameObject.SetActive(false);
	}
	void OnFaceBookLoginCB(string error, bool IsCancelled)
	{
		// Cancel or error does nothing, and no popup is shown.
		if (IsCancelled || !string.IsNullOrEmpty(error))
		{
		}
		else
		{
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupFBConnected.gameObject.SetActive(true);
		}

	}


}
