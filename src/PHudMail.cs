/*
 * Shows the unread mail count on the mail HUD badge and opens the mailbox popup on click.
 */
using UnityEngine;

public class PHudMail : PUIBase
{
	private int cacheCount = -1;

	public override void Awake()
	{
		base.Awake ();

		// Activates the badge, then runs FixedUpdate at once; the -1 cache makes that first run
		// apply any non-negative count, hiding the badge at zero.
		GSingletonMono<PWorldMapUIManager>.Inst.hudMailCount.gameObject.SetActive (true);
		FixedUpdate ();
	}

	void FixedUpdate()
	{
		int newCount = GSingletonMono<PMailBoxManager>.Inst.AlertCount ();
		if (cacheCount == newCount) {
			return;
		}
		this.cacheCount = newCount;

		GSingletonMono<PWorldMapUIManager>.Inst.hudMailCount.gameObject.SetActive (0 < newCount);
		// SetCount runs only for positive counts; at zero the badge is just hidden.
		if (0 < newCount) {
			GSingletonMono<PWorldMapUIManager>.Inst.hudMailCount.SetCount (newCount);
		}

	}

	public void OnClick()
	{
		Debug.Log ("PHudMail:OnClick()");
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupMailBox.gameObject.SetActive (true);
	}
}
