using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lab's slots, one to a row of the lab table: locked, making the row's item for its minutes
/// of game time, finished or failed.
/// </summary>
public class PLabManager : MonoBehaviour
{
	public bool changed { get; set; }

	private List<PLabStatus> m_listStatus = new List<PLabStatus>();
	private bool m_bOpenPopup;
	private int m_nNewNode;

	public bool isOpenPopup
	{
		get { return m_bOpenPopup; }
		set { m_bOpenPopup = value; changed = true; }
	}

	// Every slot starts locked.
	private List<PLabStatus> listStatus
	{
		get
		{
			while (m_listStatus.Count < GSingletonMono<PCsvManager>.Inst.csvLab.list.Count)
			{
				m_listStatus.Add(new PLabStatus());
			}
			return m_listStatus;
		}
	}

	/// <summary>
	/// Null for a seq that has no slot.
	/// </summary>
	public PLabStatus Get(int seq)
	{
		if (0 > seq || listStatus.Count <= seq) return null;
		return listStatus[seq];
	}

	/// <summary>
	/// PENDING starts the slot's timer again.
	/// </summary>
	public void SetStatus(int seq, PLabStatus.E_TYPE type, bool isNew = true)
	{
		PLabStatus status = Get(seq);
		status.type = type;
		status.isNew = isNew;
		if (PLabStatus.E_TYPE.PENDING == type)
		{
			ResetTime(seq);
		}
		changed = true;
	}

	public int GetRemainSeconds(int seq)
	{
		return Mathf.Max(0, (int)System.Math.Ceiling(Get(seq).remain));
	}

	public void ResetTime(int seq)
	{
		Get(seq).remain = GSingletonMono<PCsvManager>.Inst.csvLab.Get(seq).min * 60;
		changed = true;
	}

	/// <summary>
	/// The finished slots, whose items wait to be received.
	/// </summary>
	public int GetBadgeCount()
	{
		return listStatus.FindAll(x => PLabStatus.E_TYPE.FINISH == x.type).Count;
	}

	/// <summary>
	/// The slots whose time came up since the last ClearNewNode.
	/// </summary>
	public int IsNewNode()
	{
		return m_nNewNode;
	}

	public void ClearNewNode()
	{
		m_nNewNode = 0;
		changed = true;
	}

	// A making slot whose time is up turns FINISH, or FAIL by PConfig.LAB_FAIL_PERCENT, and is new;
	// after a load, so does one whose time came up while the game was closed. The save holds the
	// moment each slot is done, written again each second.
	void Update()
	{
		foreach (PLabStatus status in listStatus)
		{
			if (PLabStatus.E_TYPE.PENDING != status.type) continue;
			int sec = (int)System.Math.Ceiling(status.remain);
			status.remain -= Time.deltaTime;
			if (sec != (int)System.Math.Ceiling(status.remain)) changed = true;
			if (0 < status.remain) continue;

			status.type = (Random.Range(0, 100) < PConfig.LAB_FAIL_PERCENT) ? PLabStatus.E_TYPE.FAIL : PLabStatus.E_TYPE.FINISH;
			status.isNew = true;
			m_nNewNode++;
			changed = true;
			Debug.Log("PLabManager:Update() " + status.type);
		}
	}

	/// <summary>
	/// Schedules a notice for the next slot to be done.
	/// </summary>
	public void Notification()
	{
		List<PLabStatus> list = listStatus.FindAll(x => PLabStatus.E_TYPE.PENDING == x.type);
		if (0 == list.Count) return;
		list.Sort((a, b) => a.remain.CompareTo(b.remain));
		GSingletonMono<GVBNotificationManager>.Inst.ScheduleLocalNotification(Localization.Get("Noti_LabFinish"), System.Math.Ceiling(list[0].remain));
	}

	public bool Save(bool cloud)
	{
		if (false == cloud && false == changed) return false;
		PStorage.SetList(cloud, "pvz_lab_listStatus", listStatus);
		PStorage.SetInt(cloud, "pvz_lab_isOpenPopup", m_bOpenPopup ? 1 : 0);
		PStorage.SetInt(cloud, "pvz_lab_newNode", m_nNewNode);
		if (false == cloud) changed = false;
		return true;
	}

	public void Load(bool cloud)
	{
		m_listStatus.Clear();
		foreach (string item in PStorage.GetList(cloud, "pvz_lab_listStatus"))
		{
			m_listStatus.Add(PLabStatus.Parse(item));
		}
		m_bOpenPopup = 1 == PStorage.GetInt(cloud, "pvz_lab_isOpenPopup", 0);
		m_nNewNode = PStorage.GetInt(cloud, "pvz_lab_newNode", 0);
		changed = cloud;
	}
}
