/*
 * Roulette popup: a spin costs one clover or a completed rewarded ad, picks a random table entry
 * and fires that entry's animation trigger. The animation end event, wired through aniEvent,
 * clears the spinning flag and opens the result popup. isPlayAnimation blocks closing and new
 * spins until that event fires. The result is localized by language, counted toward the spin
 * quest, and mailed unless its type is Total.
 */
using UnityEngine;

/*
 * PUIPopupRoulette.prefab
 */
public class PUIPopupRoulette : PUIBase
{
	Animator m_animator;
	public Animator animator
	{
		get
		{
			// The animator is looked up lazily among the children and cached on first access.
			if (null == m_animator)
			{
				m_animator = GetComponentInChildren<Animator>();
			}
			return m_animator;
		}
	}

	PAnimationEvent m_aniEvent;
	public PAnimationEvent aniEvent
	{
		get
		{
			if (null == m_aniEvent)
			{
				m_aniEvent = GetComponentInChildren<PAnimationEvent>();
				// The end callback is hooked only once, when the component is first found.
				m_aniEvent.cbEnd = OnEndAnimation;
			}
			return m_aniEvent;
		}
	}

	PRoulette picked;
	bool isPlayAnimation;

	public override void Awake()
	{
		base.Awake();
		// Reading aniEvent here forces the lookup and the callback wiring before any spin can
		// start.
		aniEvent.enabled = true;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void OnClose()
	{
		if (true == this.isPlayAnimation)
		{
			return;     // 회전중 선물받기 못 하게...
		}
		Debug.Log("PUIPopupRoulette:OnClose()");
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupRoulette.gameObject.SetActive(false);

		// 애널리틱스 보냄	[Close Roulette]	| 구분자 제거
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "Roulette", "Close Roulette", 0);
	}

	public void OnFreeSpin()
	{
		Debug.Log("PUIPopupRoulette:OnFreeSpin()");

		if (this.isPlayAnimation)
		{
			return;         // 룰렛 색 돌아가는 중에는 못 하게 막기
		}

		//  인터넷 접속 불능일 때
		if (Application.internetReachability == NetworkReachability.NotReachable ||
			!GSingletonMono<GAdmobManager>.Inst.IsReadyReward())
		{
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNoResponse.gameObject.SetActive(true);
			return;
		}

		GSingletonMono<GAdmobManager>.Inst.ShowRewardAd(this.OnAdsCompleteCB);  // 보상형광고보고 안내메세지 출력
	}

	void OnAdsCompleteCB(bool error, int nRewardQty)
	{
		// On error nothing happens: no spin, no analytics.
		if (!error)
		{        // 정상적으로 보상형 광고 플레이 완료
			this.PlayAni();

			// (2015.7.23) 애널리틱스 추가
			GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "Roulette", "Spin Free", 1);
		}
	}

	public void OnSpin()
	{
		Debug.Log("PUIPopupRoulette:OnSpin()");

		if (this.isPlayAnimation)
		{
			return;         // 룰렛 색 돌아가는 중에는 못 하게 막기
		}

		// At least one clover is needed; for example, 1 becomes 0 and the wheel spins.
		if (0 < GSingletonMono<PUserManager>.Inst.Clover)
		{
			--GSingletonMono<PUserManager>.Inst.Clover;

			this.PlayAni();

			// (2015.7.23) 애널리틱스 추가
			GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "Roulette", "Spin with clover", 1);
		}
		else
		{
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughClover.gameObject.SetActive(true);
		}
	}

	void PlayAni()
	{
		GSingletonMono<GSoundManager>.Inst.Add("Sounds/Roulette (Spin)");   // 사운드 재생

		// The flag is set before the trigger, so taps during the animation are ignored until
		// OnEndAnimation.
		this.isPlayAnimation = true;
		this.picked = GSingletonMono<PCsvManager>.Inst.csvRoulette.GetRandom();
		// The picked entry's ani value names the animator trigger that plays its result.
		this.animator.SetTrigger(this.picked.ani);
	}

	void OnEndAnimation()
	{
		Debug.Log("PUIPopupRoulette:OnEndAnimation()");
		this.isPlayAnimation = false;
		this.ShowResult();
	}

	void ShowResult()
	{
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupRouletteResult.gameObject.SetActive(true);

		string s = this.picked.desc;
		// Korean and Japanese pick their columns, and any other language falls back to English, so
		// the desc value is always overwritten.
		switch (Localization.language)
		{
			case "Korean": s = this.picked.kr; break;
			case "Japanese": s = this.picked.jp; break;
			default: s = this.picked.en; break;
		}
		// A result counts as a success only when its count is above zero.
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupRouletteResult.Init(0 < this.picked.count, this.picked.type, s, this.picked.count);

		// 퀘스트 진행 상항 +
		GSingletonMono<PQuestManager>.Inst.AddCount("Contents", "Spin");
		// A Total result still counts for the quest but mails nothing.
		if (this.picked.type == PItemManager.E_TYPE.Total)
		{
			return;
		}
		this.RewardToMailBox();
	}

	void RewardToMailBox()
	{
		GSingletonMono<PMailBoxManager>.Inst.Add(PMailBoxManager.E_TYPE.E_ROULETTE, picked.type, picked.count);
	}
}
