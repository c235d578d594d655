using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The battle zone: a battle of PConfig.BATTLE_SEC in game time, the activity bought during it and
/// the friends invited before it, and the results of the battles fought.
/// </summary>
public class PBattleZoneManager : GSingletonMono<PBattleZoneManager>
{
	public bool changed { get; set; }

	private List<PBattleZoneStatus> m_listStatus = new List<PBattleZoneStatus>();
	private float m_fBattleRemain;
	// Set the frame the battle's result is added: the battle is still on until the next frame.
	private bool m_bEnding;
	private int m_nActivity;
	// The friends invited, up to one for each of the three FB slots.
	private int m_nInvite;
	private bool m_bOpenPopup;

	public bool isOpenPopup
	{
		get { return m_bOpenPopup; }
		set { m_bOpenPopup = value; changed = true; }
	}

	public int activity
	{
		get { return m_nActivity; }
		set { m_nActivity = value; changed = true; }
	}

	public int facebookCount
	{
		get { return m_nInvite; }
	}

	public bool IsPlay
	{
		get { return 0 < m_fBattleRemain || m_bEnding; }
	}

	public void StartBattle()
	{
		m_fBattleRemain = PConfig.BATTLE_SEC;
		m_nActivity = 0;
		changed = true;
	}

	/// <summary>
	/// The battle's time left as mm:ss; empty when no battle is on.
	/// </summary>
	public string GetRemainBattleTime()
	{
		if (false == IsPlay) return string.Empty;
		int sec = (int)System.Math.Ceiling(m_fBattleRemain);
		return string.Format("{0:00}:{1:00}", sec / 60, sec % 60);
	}

	public void AddInvite(int pos)
	{
		m_nInvite = Mathf.Min(3, m_nInvite + 1);
		changed = true;
	}

	public int GetStatusCount()
	{
		return m_listStatus.Count;
	}

	public PBattleZoneStatus GetStatus(int index)
	{
		return m_listStatus[index];
	}

	public void RemoveStatus(int index)
	{
		m_listStatus.RemoveAt(index);
		changed = true;
	}

	public int GetNewCount()
	{
		return m_listStatus.FindAll(x => x.isNew).Count;
	}

	public void HideNew()
	{
		m_listStatus.ForEach(x => x.isNew = false);
		changed = true;
	}

	// The save holds the moment the battle ends, written again each second.
	void Update()
	{
		m_bEnding = false;
		if (false == IsPlay) return;
		int sec = (int)System.Math.Ceiling(m_fBattleRemain);
		m_fBattleRemain -= Time.deltaTime;
		if (sec != (int)System.Math.Ceiling(m_fBattleRemain)) changed = true;
		if (IsPlay) return;
		End();
	}

	// When the battle's time is up its result is added, won by a chance that each activity point
	// and invited friend raises; the invites are spent. The battle counts as on until the next
	// frame, so an open popup adds the result to its timeline.
	void End()
	{
		m_fBattleRemain = 0;
		m_bEnding = true;
		PBattleZoneStatus status = new PBattleZoneStatus();
		int percent = PConfig.BATTLE_WIN_PERCENT + m_nActivity * PConfig.BATTLE_WIN_ACTIVITY_PERCENT + facebookCount * PConfig.BATTLE_WIN_INVITE_PERCENT;
		status.isWin = Random.Range(0, 100) < percent;
		status.isNew = true;
		List<PBattlezoneMsg> rows = GSingletonMono<PCsvManager>.Inst.csvBattlezoneMsg.list.FindAll(x => x.win == status.isWin);
		status.csvMsgSeq = rows[Random.Range(0, rows.Count)].seq;
		status.type = status.isWin ? (PItemManager.E_TYPE)Random.Range(0, (int)PItemManager.E_TYPE.Heart) : PItemManager.E_TYPE.Total;
		status.count = status.isWin ? PConfig.BATTLE_REWARD_COUNT : 0;
		m_listStatus.Add(status);
		m_nInvite = 0;
		changed = true;
		Debug.Log("PBattleZoneManager:End() isWin=" + status.isWin + " percent=" + percent);
	}

	/// <summary>
	/// Schedules a notice for the end of the battle on.
	/// </summary>
	public void Notification()
	{
		if (false == IsPlay) return;
		GSingletonMono<GVBNotificationManager>.Inst.ScheduleLocalNotification(Localization.Get("Noti_BattleZone"), System.Math.Ceiling(m_fBattleRemain));
	}

	public bool Save(bool cloud)
	{
		if (false == cloud && false == changed) return false;
		PStorage.SetList(cloud, "pvz_bz_listStatus", m_listStatus);
		PStorage.SetString(cloud, "pvz_bz_battleEnd", 0 < m_fBattleRemain ? PRemainTime.After(m_fBattleRemain) : string.Empty);
		PStorage.SetInt(cloud, "pvz_bz_activity", m_nActivity);
		PStorage.SetInt(cloud, "pvz_bz_invite", m_nInvite);
		PStorage.SetInt(cloud, "pvz_bz_isOpenPopup", m_bOpenPopup ? 1 : 0);
		if (false == cloud) changed = false;
		return true;
	}

	public void Load(bool cloud)
	{
		m_listStatus.Clear();
		foreach (string item in PStorage.GetList(cloud, "pvz_bz_listStatus"))
		{
			m_listStatus.Add(PBattleZoneStatus.Parse(item));
		}
		string end = PStorage.GetString(cloud, "pvz_bz_battleEnd", string.Empty);
		m_fBattleRemain = PRemainTime.Until(end, 0);
		m_bEnding = false;
		m_nActivity = PStorage.GetInt(cloud, "pvz_bz_activity", 0);
		m_nInvite = PStorage.GetInt(cloud, "pvz_bz_invite", 0);
		m_bOpenPopup = 1 == PStorage.GetInt(cloud, "pvz_bz_isOpenPopup", 0);
		changed = cloud;
		// A battle whose time came up while the game was closed ends now, as it would have while open.
		if (false == string.IsNullOrEmpty(end) && 0 >= m_fBattleRemain) End();
	}
}
