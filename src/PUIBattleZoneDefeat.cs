/*
 * Popup for a defeated opposing club. Init stores the status seq and a confirm callback, toggles
 * the new marker and picks a random message; OnConfirm removes that status and then calls back.
 */
using UnityEngine;
using System;

/// <summary>
/// 마주친 상대클럽 깨트려뷰럿다는 팝업
/// </summary>
public class PUIBattleZoneDefeat : PUIBase
{
	public Transform tmNew;

	public UILabel lbMsg;

	private System.Action cbConfirm = null;

	/// <summary>
	/// Stays -1 until Init runs; OnConfirm passes whatever value is stored.
	/// </summary>
	private int seq = -1;

	public void Init (int seq, PBattleZoneStatus status, System.Action cbConfirm)
	{
		this.seq = seq;
		this.cbConfirm = cbConfirm;
		tmNew.gameObject.SetActive (status.isNew);

		lbMsg.text = GSingletonMono<PCsvManager>.Inst.csvBattlezoneMsg.GetRandomMsg(false,status.csvMsgSeq);


	}

	public void OnConfirm()
	{
		Debug.Log("PUIBattleZoneDefeat:OnConfirm");
		PBattleZoneManager.Inst.RemoveStatus(seq);
		if (null != cbConfirm) cbConfirm();
	}
}
