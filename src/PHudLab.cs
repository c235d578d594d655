/*
 * Drives the lab HUD button: it unlocks at world map level 4, shows a badge count from
 * PLabManager, and opens the lab popup. Awake sets the icon and badge once. FixedUpdate then
 * checks the one-time unlock notification, then new lab nodes, then refreshes the icon and badge
 * only when the cached values differ. Both notifications route their confirm to cbOpen, the same
 * path as touching the icon.
 */
using UnityEngine;

public class PHudLab : PUIBase
{
	public GameObject sub;
	public GameObject notOpen;

	private bool cacheShow;
	private int cacheCount = -1;

	public override void Awake()
	{
		base.Awake ();

		// Check Open Onetime
		ShowIcon ();

		// Check New Count Onetime
		int count = GSingletonMono<PLabManager>.Inst.GetBadgeCount ();
		ShowCount (count);
	}

	void FixedUpdate()
	{
		// Order matters: when CheckPopup opens the notification this step, CheckNewNode sees it
		// active and waits for a later step.
		CheckPopup ();
		CheckNewNode ();

		if (cacheShow != isShow ()) {
			ShowIcon ();
		}

		// ShowIcon deactivates notOpen, so while locked this turns the locked overlay back on
		// every step.
		if (false == cacheShow) {
			notOpen.SetActive( true );
		}

		int count = GSingletonMono<PLabManager>.Inst.GetBadgeCount ();
		if (cacheCount != count) {
			ShowCount (count);
		}
	}

	private void ShowIcon()
	{
		cacheShow = isShow ();

		sub.SetActive (cacheShow);
		notOpen.SetActive (false);

		Debug.Log ("PHudLab:ShowIcon() cacheShow=" + cacheShow);
	}

	private void ShowCount(int count)
	{
		cacheCount = count;

		GSingletonMono<PWorldMapUIManager>.Inst.hudLabCount.gameObject.SetActive (0 < count);
		GSingletonMono<PWorldMapUIManager>.Inst.hudLabCount.SetCount (count);
	}

	// Lv.4 이상되면 오픈
	private bool isShow()
	{
		return 4 <= GSingletonMono<PWorldMapManager>.Inst.Lv;
	}

	public void OnTouched()
	{
		Debug.Log ("PHudLab:OnTouched()");

		cbOpen ();
	}

	// Lv.4 되면 최초 1회 팝업발생
	private bool CheckPopup()
	{
		if (false == isShow ()) {
			return false;
		}

		// The flag is kept on PLabManager and set before the popup shows, so the notification does
		// not repeat while the flag stays true.
		if (true == GSingletonMono<PLabManager>.Inst.isOpenPopup) {
			return false;
		}
		GSingletonMono<PLabManager>.Inst.isOpenPopup = true;

		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevel.gameObject.SetActive (false);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotification.gameObject.SetActive (true);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotification.Init (Localization.Get("PopLab_lookaround"), cbOpen );

		return true;
	}

	// New노드가 생성되었으면 Lab팝업 바로 오픈
	private bool CheckNewNode()
	{
		if (false == isShow ()) {
			return false;
		}

		// IsNewNode returns an int; only positive values count as a new node.
		if (0 >= GSingletonMono<PLabManager>.Inst.IsNewNode ()) {
			return false;
		}

		// If a notification is already up, ClearNewNode is not reached, so the new node stays
		// pending and is retried on a later step.
		if (GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotification.gameObject.activeSelf) {
			return false;
		}

		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevel.gameObject.SetActive (false);
		// Clears the new-node state before showing, so the next step does not open the
		// notification again.
		GSingletonMono<PLabManager>.Inst.ClearNewNode ();
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotification.gameObject.SetActive (true);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotification.Init (Localization.Get("PopLab_checkout"), cbOpen);
		return true;
	}

	private void cbOpen()
	{
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevel.gameObject.SetActive (false);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotification.gameObject.SetActive (false);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLab.gameObject.SetActive (true);
		// Level 6 or higher requests tutorial 6 for the lab; levels 4 and 5 get tutorial 4.
		if (6 <= GSingletonMono<PWorldMapManager>.Inst.Lv) {
			GSingletonMono<PTutorialManager>.Inst.Show (6, "Lab");
		} else {
			GSingletonMono<PTutorialManager>.Inst.Show (4, "Lab");
		}
	}
}
