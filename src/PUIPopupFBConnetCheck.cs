/*
 * Login-result popup that shows the success or failure panel and names a matching handler to
 * PEscapeManager; disabling it pops that registration.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PUIPopupFBConnetCheck : PUIBase
{
	public GameObject goSuccess;
	public GameObject goFailed;

	/// <summary>
	/// Must be set before the object is activated, as PSceneIntro.OnFaceBookLoginCB does, because
	/// OnEnable reads it just once.
	/// </summary>
	public bool success
	{
		get;
		set;
	}
	// Use this for initialization
	public override void OnEnable ()
	{
		base.OnEnable ();
		if (this.success == true)
		{
			goSuccess.SetActive(true);
			goFailed.SetActive(false);
			GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClickLoginSuccess");
		}
		else
		{
			goSuccess.SetActive(false);
			goFailed.SetActive(true);
			GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClickLoginFailed");
		}
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void OnClickLoginSuccess()
	{
		// Loads Map before deactivating this popup.
		SceneManager.LoadScene("Map");
		this.gameObject.SetActive(false);
	}

	public void OnClickLoginFailed()
	{
		this.gameObject.SetActive(false);
	}
}
