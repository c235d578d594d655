/*
 * One invite slot. Its child transforms are found on first use, the add button's click is wired to
 * OnAdd, and a successful invite marks the slot and reports its position to PBattleZoneManager.
 */
using UnityEngine;

public class PUIBattleZoneFbFriend : PUIBase {

	private int m_pos ;
	private Transform m_tmBtnAdd;
	private Transform m_tmInvited;
	private Transform m_tmFB;


	public int pos
	{
		get {
			return m_pos;
		}set {
			m_pos = value;
		}
	}


	public Transform tmBtnAdd
	{
		get {
			if (null == m_tmBtnAdd) {
				// The click event is registered only here, on first access, so it is wired once
				// per component.
				m_tmBtnAdd = transform.Find("Button (FB Add)");
				UIEventTrigger triggerAdd = m_tmBtnAdd.GetComponent<UIEventTrigger>();
				GSingletonMono<PWorldMapUIManager>.Inst.SetClickEvent(triggerAdd, new EventDelegate(this, "OnAdd"));
			}
			return m_tmBtnAdd;
		}
	}

	public Transform tmInvited
	{
		get {
			if (null == m_tmInvited) {
				m_tmInvited = transform.Find("Invited");
			}
			return m_tmInvited;
		}
	}

	public Transform tmFB
	{
		get {
			if (null == m_tmFB) {
				m_tmFB = transform.Find("FB Mark");
			}
			return m_tmFB;
		}
	}

	public override void Awake ()
	{
		base.Awake ();
		// Reading tmBtnAdd here also wires its click handler.
		tmBtnAdd.gameObject.SetActive (true);
		tmInvited.gameObject.SetActive (false);
	
	}

	public void OnAdd()
	{
		Debug.Log("PUIBattleZoneFBFriend:OnAdd()");

		// Without a connection, the need-connection popup is shown instead of an invite.
		if (GSingletonMono<GFaceBookManager>.Inst.connected == true)
		{
			GSingletonMono<GFaceBookManager>.Inst.AppInvite("https://fb.me/YOUR_APP_LINK_ID", OnFaceBookAppInviteCB);
		}
		else
		{
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupFBNeedConnection.gameObject.SetActive(true);
		}
	}

	void OnFaceBookAppInviteCB(string error, bool IsCancelled)
	{
		// Cancel or error leaves the slot unchanged; PUIBattleZoneFb's next FixedUpdate resets
		// these objects from facebookCount anyway.
		if (IsCancelled || !string.IsNullOrEmpty(error))
		{
		}
		else
		{
			tmBtnAdd.gameObject.SetActive(false);
			tmFB.gameObject.SetActive(false);
			tmInvited.gameObject.SetActive(true);
			PBattleZoneManager.Inst.AddInvite(pos);
		}

	}
}
