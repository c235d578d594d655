/*
 * One object per table is created with the manager and never replaced. The csv property builds a
 * single loader over their Load methods on first access, so the intro keeps stepping through the
 * same tables.
 */
using UnityEngine;

/// <summary>
/// The game's CSV tables; csv.Load() reads them one per call at the intro, and a table not read
/// yet reads itself on first use.
/// </summary>
public class PCsvManager : MonoBehaviour
{
	PCsvLoader m_csv = null;

	PCsvLab m_csvLab = new PCsvLab();
	PCsvRewardLevel m_csvRewardLevel = new PCsvRewardLevel();
	PCsvBooster m_csvBooster = new PCsvBooster();
	PCsvDailyGift m_csvDailyGift = new PCsvDailyGift();
	PCsvQuest m_csvQuest = new PCsvQuest();
	PCsvRoulette m_csvRoulette = new PCsvRoulette();
	PCsvBattlezoneMsg m_csvBattlezoneMsg = new PCsvBattlezoneMsg();

	public PCsvLoader csv
	{
		get
		{
			// Built once so every access shares one step counter; a new loader would start again
			// at the first table.
			if( null == m_csv )
			{
				m_csv = new PCsvLoader();
				// This order is the order the intro reads the tables; PCsvLoader ignores each
				// step's bool result.
				m_csv.Add( m_csvLab.Load );
				m_csv.Add( m_csvRewardLevel.Load );
				m_csv.Add( m_csvBooster.Load );
				m_csv.Add( m_csvDailyGift.Load );
				m_csv.Add( m_csvQuest.Load );
				m_csv.Add( m_csvRoulette.Load );
				m_csv.Add( m_csvBattlezoneMsg.Load );
			}
			return m_csv;
		}
	}

	/// <summary>
	/// These return the objects the loader fills, so a table read through list before its step is
	/// read again when that step runs.
	/// </summary>
	public PCsvLab csvLab { get { return m_csvLab; } }
	public PCsvRewardLevel csvRewardLevel { get { return m_csvRewardLevel; } }
	public PCsvBooster csvBooster { get { return m_csvBooster; } }
	public PCsvDailyGift csvDailyGift { get { return m_csvDailyGift; } }
	public PCsvQuest csvQuest { get { return m_csvQuest; } }
	public PCsvRoulette csvRoulette { get { return m_csvRoulette; } }
	public PCsvBattlezoneMsg csvBattlezoneMsg { get { return m_csvBattlezoneMsg; } }
}
