/*
 * Daily gift popup that, on enable, adds a new gift entry when at least a full day has passed and
 * then initializes seven day nodes from the user's gift list. IsDailyReward compares the stored
 * last-reward time with now and stamps the current time when a reward is due. AddReward then
 * appends a random gift row to listDailyGiftStatus. FixedUpdate keeps the countdown to the next
 * reward current.
 */
using UnityEngine;

public class PUIPopupDailyGift: PUIBase
{
	public UILabel nextRewardCounting;
	
	public void OnClose()
	{
		Debug.Log("PUIPopupDailyGift:OnClose()");

		gameObject.SetActive(false);

		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "DailyGift", "Close DailyGift", 0);
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");

		Debug.Log("PUIPopupDailyGift:OnEnable()");
		//daily reward
		if (IsDailyReward()) {
			AddReward();
		}

		for(int i=1;i<=7;i++)
		{
			// Finds the children Day-1 to Day-7 and adds the node component where it is missing,
			// so its Awake links its parts. Each node gets its zero-based position, 0 to 6.
			var goDay = transform.Find("Animation/Gift List/Day-" + i.ToString()).gameObject;
			var node = goDay.GetComponent<PUIPopupDailyGiftNode>();
			if (null == node) {
				node = goDay.AddComponent<PUIPopupDailyGiftNode>();
			}
			node.Init(i-1);
		}
		
	}

	public bool IsDailyReward()
	{
		// An empty stored time counts as due, so the first visit always rewards.
		if (!string.IsNullOrEmpty(GSingletonMono<PUserManager>.Inst.StrDailyGift))
		{
			System.DateTime lastDailyRewarded = System.DateTime.Parse(GSingletonMono<PUserManager>.Inst.StrDailyGift);
			Debug.Log("check rewardedTime=" + lastDailyRewarded.ToString());
			System.TimeSpan compareDays = System.DateTime.Now - lastDailyRewarded;
			// Days counts whole days, so anything under 24 hours gives 0. For example, with the
			// last reward at 10:00, 09:59 the next day is refused and 10:00 is allowed.
			if (0 >= compareDays.Days)
			{
				//cant gain daily reward
				return false;
			}
		}
		var now = System.DateTime.Now;
		// A true result also records now as the last reward time and marks user data changed, so
		// two calls in a row grant only once.
		GSingletonMono<PUserManager>.Inst.StrDailyGift = now.ToString();
		Debug.Log("refresh rewardedTime=" + now.ToString());
		GSingletonMono<PUserManager>.Inst.changed = true;
		return true;
	}

	void AddReward()
	{
		// If no row is returned, an error is logged and no entry is added.
		var csv = GSingletonMono<PCsvManager>.Inst.csvDailyGift.GetRandom();
		if (null == csv) {
			Debug.LogError("PUIPopupDailyGift null == csv");
			return;
		}

		GSingletonMono<PUserManager>.Inst.DailyGiftCnt++;
		// When the count passes 7, the list is cleared before the new entry is added, so the list
		// starts again with one entry and the count reads 1.
		if (GSingletonMono<PUserManager>.Inst.DailyGiftCnt > 7) {
			// 7 day loop.
			GSingletonMono<PUserManager>.Inst.DailyGiftCnt = 1;
			GSingletonMono<PUserManager>.Inst.listDailyGiftStatus.Clear();
		}
		// New entries start unrewarded with no expiry; the day node fills in expireTime when it
		// first shows the entry.
		var status = new PDailyGiftStatus();
		status.rewarded = false;
		status.expireTime = null;
		status.csvSeq = csv.seq;
		GSingletonMono<PUserManager>.Inst.listDailyGiftStatus.Add(status);
		GSingletonMono<PUserManager>.Inst.changed = true;
	}

	public void NextRewardTime()
	{
		//Keep checking next reward time cpunting
		if (!string.IsNullOrEmpty(GSingletonMono<PUserManager>.Inst.StrDailyGift))
		{
			var lastDailyRewarded = System.DateTime.Parse(GSingletonMono<PUserManager>.Inst.StrDailyGift);
			var checktime = System.DateTime.Now.Subtract(lastDailyRewarded);

			// Countdown derived from the time since the last reward, e.g. 5h20m10s elapsed shows
			// 18:39:50 and 5h20m elapsed shows 18:40:0.
			int left = 24 * 3600 - (checktime.Hours * 3600 + checktime.Minutes * 60 + checktime.Seconds);
			int Hours = left / 3600;
			int Minutes = left / 60 % 60;
			int Seconds = left % 60;

			nextRewardCounting.text = Localization.Get("DG_remaintime") + Hours + ":" + Minutes + ":" + Seconds;
		}
	}

	void FixedUpdate()
	{
		// Recomputes the countdown text on every physics step.
		NextRewardTime(); 
	}
}
