/*
 * Displays one won battle zone reward and moves it into the mailbox when the player receives it.
 */
using UnityEngine;
using System;

public class PUIBattleZoneWin : PUIBase
{
	public UILabel lbMsg;
	public UILabel lbCount;
	public Transform tmNew;
	public Transform tmIcon;

	private GameObject goIcon;

	private System.Action cbConfirm;

	private PBattleZoneStatus status;
	private int seq = -1;

	/// <summary>
	/// Stores seq, status and the callback for OnReceive. It shows the new marker if status.isNew,
	/// picks a random message for status.csvMsgSeq, and builds a booster icon under tmIcon.
	/// </summary>
	public void Init(int seq, PBattleZoneStatus status, System.Action cbConfirm)
	{
		this.seq = seq;
		this.status = status;
		this.cbConfirm = cbConfirm;

		tmNew.gameObject.SetActive(status.isNew);
		lbMsg.text = GSingletonMono<PCsvManager>.Inst.csvBattlezoneMsg.GetRandomMsg(true, status.csvMsgSeq);

		goIcon = PItemManager.MakeBoosterIcon(status.type, tmIcon);
		lbCount.text = status.count.ToString();
	}

	/// <summary>
	/// Returns the icon to the pool. Call it before a second Init, because Init replaces goIcon and
	/// only the latest icon is released here.
	/// </summary>
	public void Term()
	{
		GSingletonMono<GPoolManager>.Inst.Delete (goIcon);
		goIcon = null;
	}

	public void OnReceive()
	{
		Debug.Log ("PUIBattleZoneWin:OnReceive");

		// 메일박스 체크 툴팁 표시
		GSingletonMono<PMailBoxManager>.Inst.Add (PMailBoxManager.E_TYPE.E_BATTLEZONE, this.status.type, this.status.count, 0);
		// Besides the mail entry, counts one BattleZone content completion toward quests.
		GSingletonMono<PQuestManager>.Inst.AddCount ("Contents", "BattleZone", 1);
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCheckMailBox.gameObject.SetActive (true);	

		// BattleZone 리스트에서 삭제
		GSingletonMono<PBattleZoneManager>.Inst.RemoveStatus (this.seq);

		// Runs after the status is removed from PBattleZoneManager, so the callback sees the list
		// without this entry.
		if (null != this.cbConfirm) {
			this.cbConfirm ();
		}
	}
}
