using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each quest's progress under its seq, and the map level up to which new quests were announced.
/// </summary>
public class PQuestManager : MonoBehaviour
{
	public bool changed { get; set; }

	private Dictionary<int, PQuestStatus> m_dicStatus = new Dictionary<int, PQuestStatus>();
	private int m_nCheckLv;

	/// <summary>
	/// The kept status; a quest never counted gets a new one.
	/// </summary>
	public PQuestStatus Get(int seq)
	{
		PQuestStatus status;
		if (false == m_dicStatus.TryGetValue(seq, out status))
		{
			status = new PQuestStatus();
			m_dicStatus.Add(seq, status);
		}
		return status;
	}

	/// <summary>
	/// Counts toward the quests of this category and key that the current map level shows and
	/// whose reward is not taken yet.
	/// </summary>
	public void AddCount(string category, string key, int count = 1)
	{
		int lv = GSingletonMono<PWorldMapManager>.Inst.Lv;
		foreach (PQuest csv in GSingletonMono<PCsvManager>.Inst.csvQuest.list)
		{
			if (csv.category != category || csv.key != key || lv < csv.lv)
			{
				continue;
			}
			PQuestStatus status = Get(csv.seq);
			if (status.isRewarded)
			{
				continue;
			}
			status.count += count;
			changed = true;
			Debug.Log(string.Format("PQuestManager:AddCount() seq={0} {1}/{2}", csv.seq, status.count, csv.count));
		}
	}

	/// <summary>
	/// The quests reached and not yet rewarded.
	/// </summary>
	public int GetBadgeCount()
	{
		int badge = 0;
		foreach (PQuest csv in GSingletonMono<PCsvManager>.Inst.csvQuest.list)
		{
			PQuestStatus status;
			if (m_dicStatus.TryGetValue(csv.seq, out status) && false == status.isRewarded && csv.count <= status.count)
			{
				badge++;
			}
		}
		return badge;
	}

	/// <summary>
	/// The number of quests shown from a level above the one last asked up to the current map
	/// level; the current level counts as asked.
	/// </summary>
	public int CheckNewQuest()
	{
		int lv = GSingletonMono<PWorldMapManager>.Inst.Lv;
		int count = 0;
		foreach (PQuest csv in GSingletonMono<PCsvManager>.Inst.csvQuest.list)
		{
			if (m_nCheckLv < csv.lv && csv.lv <= lv)
			{
				count++;
			}
		}
		if (m_nCheckLv < lv)
		{
			m_nCheckLv = lv;
			changed = true;
		}
		return count;
	}

	public bool Save(bool cloud)
	{
		if (false == cloud && false == changed) return false;
		List<string> list = new List<string>();
		foreach (KeyValuePair<int, PQuestStatus> pair in m_dicStatus)
		{
			list.Add(string.Format("{0}&{1}&{2}", pair.Key, pair.Value.count, pair.Value.isRewarded));
		}
		PStorage.SetList(cloud, "pvz_quest_dic", list);
		PStorage.SetInt(cloud, "pvz_quest_checkLv", m_nCheckLv);
		if (false == cloud) changed = false;
		return true;
	}

	public void Load(bool cloud)
	{
		m_dicStatus.Clear();
		foreach (string item in PStorage.GetList(cloud, "pvz_quest_dic"))
		{
			string[] ss = item.Split('&');
			PQuestStatus status = Get(GValueParse.IntParse(ss[0]));
			status.count = GValueParse.IntParse(ss[1]);
			status.isRewarded = bool.Parse(ss[2]);
		}
		m_nCheckLv = PStorage.GetInt(cloud, "pvz_quest_checkLv", 0);
		changed = cloud;
	}
}
