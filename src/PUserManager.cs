using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's wallet (hearts, berries, clovers), the heart recharge, the sound and push
/// settings and the daily gift slots.
/// </summary>
public class PUserManager : MonoBehaviour
{
	public bool changed { get; set; }

	private GCryptValue<int> m_cvHeart = new GCryptValue<int>(PConfig.START_HEART);
	private GCryptValue<int> m_cvBerry = new GCryptValue<int>(PConfig.START_BERRY);
	private GCryptValue<int> m_cvClover = new GCryptValue<int>(PConfig.START_CLOVER);
	private float m_fHeartCharge = PConfig.HEART_CHARGE_SEC;
	private bool m_bStageFailed;
	private bool m_bBgmMute;
	private bool m_bSfxMute;
	private bool m_bPush = true;
	private string m_strDailyGift = string.Empty;
	private int m_nDailyGiftCnt;

	public List<PDailyGiftStatus> listDailyGiftStatus = new List<PDailyGiftStatus>();

	public int Heart
	{
		get { return m_cvHeart.value; }
		set { _Set(m_cvHeart, value); }
	}
	public int Berry
	{
		get { return m_cvBerry.value; }
		set { _Set(m_cvBerry, value); }
	}
	public int Clover
	{
		get { return m_cvClover.value; }
		set { _Set(m_cvClover, value); }
	}
	public bool StageFailed
	{
		get { return m_bStageFailed; }
		set { m_bStageFailed = value; changed = true; }
	}
	public bool bgmMute
	{
		get { return m_bBgmMute; }
		set { m_bBgmMute = value; changed = true; }
	}
	public bool sfxMute
	{
		get { return m_bSfxMute; }
		set { m_bSfxMute = value; changed = true; }
	}
	public bool push
	{
		get { return m_bPush; }
		set { m_bPush = value; changed = true; }
	}
	public string StrDailyGift
	{
		get { return m_strDailyGift; }
		set { m_strDailyGift = value; changed = true; }
	}
	public int DailyGiftCnt
	{
		get { return m_nDailyGiftCnt; }
		set { m_nDailyGiftCnt = value; changed = true; }
	}

	/// <summary>
	/// Seconds to the next heart; 0 when the hearts are full.
	/// </summary>
	public int HeartExpireSec
	{
		get
		{
			if (PConfig.HEART_MAX <= Heart) return 0;
			return Mathf.Max(0, (int)System.Math.Ceiling(m_fHeartCharge));
		}
	}

	/// <summary>
	/// HeartExpireSec as mm:ss; empty when the hearts are full.
	/// </summary>
	public string HeartExpiredTime
	{
		get
		{
			if (PConfig.HEART_MAX <= Heart) return string.Empty;
			int sec = HeartExpireSec;
			return string.Format("{0:00}:{1:00}", sec / 60, sec % 60);
		}
	}

	void _Set(GCryptValue<int> cv, int value)
	{
		if (cv.value != value)
		{
			cv.value = value;
			changed = true;
		}
	}

	// A heart comes every HEART_CHARGE_SEC of game time while below the maximum; hearts above it
	// (bought or mailed) do not recharge. After a load the hearts that came due while the game was
	// closed come at once. The save holds the moment of the next heart, written again each second.
	void Update()
	{
		if (PConfig.HEART_MAX <= Heart)
		{
			m_fHeartCharge = PConfig.HEART_CHARGE_SEC;
			return;
		}
		int sec = HeartExpireSec;
		m_fHeartCharge -= Time.deltaTime;
		while (0 >= m_fHeartCharge && PConfig.HEART_MAX > Heart)
		{
			Heart++;
			m_fHeartCharge += PConfig.HEART_CHARGE_SEC;
		}
		if (sec != HeartExpireSec) changed = true;
	}

	/// <summary>
	/// Schedules the "hearts full" notice for when the recharge fills them.
	/// </summary>
	public void Notification()
	{
		if (false == push || PConfig.HEART_MAX <= Heart)
		{
			return;
		}
		double seconds = HeartExpireSec + (PConfig.HEART_MAX - Heart - 1) * PConfig.HEART_CHARGE_SEC;
		GSingletonMono<GVBNotificationManager>.Inst.ScheduleLocalNotification(Localization.Get("Noti_HeartFull"), seconds);
	}

	public bool Save(bool cloud)
	{
		if (false == cloud && false == changed) return false;

		PStorage.SetInt(cloud, "pvz_usr_heart", Heart);
		PStorage.SetInt(cloud, "pvz_usr_berry", Berry);
		PStorage.SetInt(cloud, "pvz_usr_clover", Clover);
		PStorage.SetString(cloud, "pvz_usr_heartEnd", PRemainTime.After(m_fHeartCharge));
		PStorage.SetInt(cloud, "pvz_usr_stageFailed", m_bStageFailed ? 1 : 0);
		PStorage.SetInt(cloud, "pvz_usr_bgmMute", m_bBgmMute ? 1 : 0);
		PStorage.SetInt(cloud, "pvz_usr_sfxMute", m_bSfxMute ? 1 : 0);
		PStorage.SetInt(cloud, "pvz_usr_push", m_bPush ? 1 : 0);
		PStorage.SetString(cloud, "pvz_usr_dailyGift", m_strDailyGift);
		PStorage.SetInt(cloud, "pvz_usr_dailyGiftCnt", m_nDailyGiftCnt);
		PStorage.SetList(cloud, "pvz_usr_dailyGiftStatus", listDailyGiftStatus);
		if (false == cloud) changed = false;
		return true;
	}

	public void Load(bool cloud)
	{
		m_cvHeart.value = PStorage.GetInt(cloud, "pvz_usr_heart", PConfig.START_HEART);
		m_cvBerry.value = PStorage.GetInt(cloud, "pvz_usr_berry", PConfig.START_BERRY);
		m_cvClover.value = PStorage.GetInt(cloud, "pvz_usr_clover", PConfig.START_CLOVER);
		m_fHeartCharge = PRemainTime.Until(PStorage.GetString(cloud, "pvz_usr_heartEnd", string.Empty), PConfig.HEART_CHARGE_SEC);
		m_bStageFailed = 1 == PStorage.GetInt(cloud, "pvz_usr_stageFailed", 0);
		m_bBgmMute = 1 == PStorage.GetInt(cloud, "pvz_usr_bgmMute", 0);
		m_bSfxMute = 1 == PStorage.GetInt(cloud, "pvz_usr_sfxMute", 0);
		m_bPush = 1 == PStorage.GetInt(cloud, "pvz_usr_push", 1);
		m_strDailyGift = PStorage.GetString(cloud, "pvz_usr_dailyGift", string.Empty);
		m_nDailyGiftCnt = PStorage.GetInt(cloud, "pvz_usr_dailyGiftCnt", 0);
		listDailyGiftStatus.Clear();
		foreach (string item in PStorage.GetList(cloud, "pvz_usr_dailyGiftStatus"))
		{
			listDailyGiftStatus.Add(PDailyGiftStatus.Parse(item));
		}
		// A cloud load is newer than the local save, so it is written at once.
		changed = cloud;
	}
}
