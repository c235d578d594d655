/*
 * Share confirmation popup. OK adds 1 to the "Contents"/"Share" quest counter and closes it;
 * OnClickOk is the name given to PEscapeManager while the popup is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PUIPopupFBShared : PUIBase {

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
		GSingletonMono<PQuestManager>.Inst.AddCount("Contents", "Share", 1);
		this.gameObject.SetActive(false);
	}
	
}
