/*
 * Add gives each mail the next seq from a counter it raises by one and stores the mail under that
 * seq; Del removes one mail. Both mark the box changed, and Save writes the mails and the counter
 * to PStorage, skipping a local save when nothing changed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The mailbox every reward of the game is sent to, each mail under its own seq.
/// </summary>
public class PMailBoxManager : MonoBehaviour
{
	public enum E_TYPE
	{
		E_REWARD_LV,
		E_DAILY_GIFT,
		E_QUEST,
		E_ROULETTE,
		E_LAB,
		E_BATTLEZONE,
		E_COUPON,
		E_HUNGRY_COUPON,
	}

	public bool changed { get; set; }

	public Dictionary<int, PMail> dic = new Dictionary<int, PMail>();

	private int m_nLastSeq;

	public PMail Add(E_TYPE type, PItemManager.E_TYPE itemType, int count, int lv = 0)
	{
		PMail mail = new PMail();
		// The counter starts at 0, so a new box's first mail gets seq 1.
		mail.seq = ++m_nLastSeq;
		mail.rewardType = type;
		mail.itemType = itemType;
		mail.count = count;
		mail.lv = lv;
		dic.Add(mail.seq, mail);
		changed = true;
		Debug.Log(string.Format("PMailBoxManager:Add() seq={0} {1} {2}x{3}", mail.seq, type, itemType, count));
		return mail;
	}

	public void Del(int seq)
	{
		if (dic.Remove(seq))
		{
			changed = true;
		}
	}

	/// <summary>
	/// The number of mails waiting.
	/// </summary>
	public int AlertCount()
	{
		return dic.Count;
	}

	public bool Save(bool cloud)
	{
		if (false == cloud && false == changed) return false;
		PStorage.SetList(cloud, "pvz_mail_dic", dic.Values);
		PStorage.SetInt(cloud, "pvz_mail_m_nLastSeq", m_nLastSeq);
		if (false == cloud) changed = false;
		return true;
	}

	public void Load(bool cloud)
	{
		dic.Clear();
		foreach (string item in PStorage.GetList(cloud, "pvz_mail_dic"))
		{
			PMail mail = PMail.Parse(item);
			// The indexer keeps the last of any repeated seq instead of throwing.
			dic[mail.seq] = mail;
		}
		m_nLastSeq = PStorage.GetInt(cloud, "pvz_mail_m_nLastSeq", 0);
		// A cloud load stays changed so the next local Save writes it.
		changed = cloud;
	}
}
