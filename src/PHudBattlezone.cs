/*
 * Drives the battle zone HUD button: it unlocks at world map level 21, shows a badge with the
 * new-entry count, and opens the battle zone popup. Awake sets the icon and badge once. After
 * that, FixedUpdate polls the level and count and refreshes only when they differ from the cached
 * values. On the first fixed step at or above level 21, a one-time notification appears whose
 * confirm callback opens the same popup as touching the icon.
 */
using UnityEngine;

public class PHudBattlezone : PUIBase
{
	public GameObject sub;
	public GameObject notOpen;

	/// <summary>
	/// Last result of isShow; it is compared each fixed step so the icon is rebuilt only when the
	/// unlock state flips.
	/// </summary>
	private bool cacheShow;
	private int cacheCount = -1;

	public override void Awake()
	{
		base.Awake ();

		// Check Open Onetime
		ShowIcon ();

		// Check New Count Onetime
		int count = GSingletonMono<PBattleZoneManager>.Inst.GetNewCount ();
		ShowCount (count);
	}

	void FixedUpdate()
	{
		CheckPopup ();

		if (cacheShow != isShow ()) {
			ShowIcon ();
		}

		// ShowIcon deactivates notOpen, so while locked this turns the locked overlay back on
		// every fixed step.
		if (false == cacheShow) {
			notOpen.SetActive( true );
		}

		int count = GSingletonMono<PBattleZoneManager>.Inst.GetNewCount ();
		if (cacheCount != count) {
			ShowCount (count);
		}
	}

	private void ShowIcon()
	{
		cacheShow = isShow ();

		sub.SetActive (cacheShow);
		notOpen.SetActive (false);
	}

	private void ShowCount(int count)
	{
		cacheCount = count;

		// At zero the badge is hidden, but its count is still written.
		GSingletonMono<PWorldMapUIManager>.Inst.hudBattleZoneCount.gameObject.SetActive (0 < count);
		GSingletonMono<PWorldMapUIManager>.Inst.hudBattleZoneCount.SetCount (count);
	}

	// Lv.21 이상되면 오픈
	private bool isShow()
	{
		return 21 <= GSingletonMono<PWorldMapManager>.Inst.Lv;
	}

	public void OnTouched()
	{
		Debug.Log ("PHudBattlezone:OnTouched()");

		cbOpen ();
	}

	// Lv.21 되면 최초 1회 팝업발생
	private void CheckPopup()
	{
		// The one-time flag lives on PBattleZoneManager and is set before the popup shows, so
		// later steps return early while it stays true.
		if (21 > GSingletonMono<PWorldMapManager>.Inst.Lv) {
			return;
		}

		if (true == GSingletonMono<PBattleZoneManager>.Inst.isOpenPopup) {
			return;
		}
		GSingletonMono<PBattleZoneManager>.Inst.isOpenPopup = true;

		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevel.gameObject.SetActive (false);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotification.gameObject.SetActive (true);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotification.Init (Localization.Get("PopBattle_open"), cbOpen );
	}

	private void cbOpen()
	{
		// Closes the level and notification popups before opening the battle zone popup, then
		// requests tutorial 21 for it.
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevel.gameObject.SetActive (false);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotification.gameObject.SetActive (false);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupBattleZone.gameObject.SetActive (true);
		GSingletonMono<PTutorialManager>.Inst.Show (21, "BattleZone");
	}
}
