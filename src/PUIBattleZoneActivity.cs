/*
 * Shows the battle-zone activity as a row of bars, redrawing only when PBattleZoneManager's
 * activity value changes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 센터 버튼
/// </summary>
public class PUIBattleZoneActivity : PUIBase
{
	public List<GameObject> listBar = new List<GameObject> ();

	/// <summary>
	/// The starting value of -1 makes the first FixedUpdate redraw, unless activity is itself -1.
	/// </summary>
	private int cacheActivity = -1;

	public void SetValue (int _val)
	{
		// Clamps to 0..5 and lights the first val bars; for 7, val becomes 5, so bars 0 to 4 turn
		// on and the rest turn off.
		int val = Mathf.Min (5, Mathf.Max (0, _val));

		for (int i = 0; i < listBar.Count; i++) {
			if(i < val)
			{
				listBar[i].SetActive(true);
			}
			else
			{
				listBar[i].SetActive(false);
			}
		}
	}

	void FixedUpdate()
	{
		if (cacheActivity == GSingletonMono<PBattleZoneManager>.Inst.activity) {
			return;
		}
		cacheActivity = GSingletonMono<PBattleZoneManager>.Inst.activity;
		SetValue(cacheActivity);
	}

}
