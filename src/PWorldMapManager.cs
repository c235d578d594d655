/*
 * Builds the world map from its scene nodes, keeps per-stage progress, and animates the navigation
 * marker from one stage to the next. Init walks the Theme1, Theme2, … objects to fill the
 * index-to-stage-ID and index-to-node maps and to size the ground sprite. Update watches for
 * nowStageIndex moving past m_nNowStageIndex, the index the marker shows. It then either opens a
 * reward popup or starts OnStageClear, which grows the ground, walks the marker and scrolls the
 * panels through _UpdateScrollPos. The progress setters raise changed, which Save(false) uses to
 * skip writes; Load(true) rebuilds the map through Reset and Init.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PWorldMapManager : GSingletonMono<PWorldMapManager>
{
	public bool nextPopup { get; set; }
	public bool changed { get; set; }

	/// <summary>
	/// Maps a stage index to its node component. The index is the node's position in Init's walk,
	/// counted across all themes; Update reads this map for visibility and the marker move reads it
	/// for positions.
	/// </summary>
	private Dictionary<int, PUIStage> m_hashStageUI = new Dictionary<int, PUIStage>();
	/// <summary>
	/// Maps a stage index to a stage ID. A locked node maps to the ID of the last unlocked node
	/// before it, which is nLastStageID in Init.
	/// </summary>
	private Dictionary<int, int> m_hashStageID = new Dictionary<int, int>();

	private PUINavi m_uiNavi;
	/// <summary>
	/// Holds three scroll views: the node panel, the background and the dynamic background. Awake
	/// allocates the array and Init fills it; _UpdateScrollPos moves all three together.
	/// </summary>
	private UIScrollView[] m_uiScrollView;
	/// <summary>
	/// Index the marker was last placed at or is moving to. After Reset it is -1, meaning "not
	/// placed", and Init then falls back to nowStageIndex.
	/// </summary>
	private int m_nNowStageIndex = -1;
	/// <summary>
	/// Most negative y the panels may scroll to; Init recomputes it from the background bounds.
	/// </summary>
	private float m_fMaxScrollView = 19300.0f;
	private Coroutine m_coroutineMove;
	private Collider m_colliderDrag;
	private UISprite m_uiSpriteGround;
	/// <summary>
	/// Ground height already earned but not yet shown; OnStageClear adds it to the sprite a few
	/// units at a time.
	/// </summary>
	private int m_nGroundHeight;
	private PUIWorldMapObjPanel m_uiObjectPanel;
	private GameObject m_goHelp;
	/// <summary>
	/// Sprite height when first found; each Init restores it before adding the node distances
	/// again.
	/// </summary>
	private int m_nGroundHeightInit;

    /// <summary>
    /// Backing stores for nowStageIndex and playStageIndex, created on first access.
    /// </summary>
    private GCryptValue<int> m_cvNowStageIndex;
    private GCryptValue<int> m_cvPlayStageIndex;

	public PUINavi uiNavi
	{
        get
        {
            if (null == m_uiNavi)
            {
                m_uiNavi = PUINavi.Create();
            }
            return m_uiNavi;
        }
	}

	public Collider colliderDrag
	{
		get
		{
			if(null == m_colliderDrag)
			{
				GameObject obj = GameObject.Find("UI Root (2D)/Drag region (Map)");
				m_colliderDrag = obj.GetComponent<Collider>();
			}
			return m_colliderDrag;
		}
	}
	public UISprite uiSpriteGround
	{
		get
		{
			if(null == m_uiSpriteGround)
			{
				GameObject obj = GameObject.Find("UI Root (2D)/Panel_BG/Bg/Ground (Green)/Sprite (Green Land)");
				if(null != obj)
				{
					m_uiSpriteGround = obj.GetComponent<UISprite>();
					// Captured only the first time the sprite is found, so later Init calls can
					// reset the height to its design value.
					m_nGroundHeightInit = m_uiSpriteGround.height;
				}
			}
			return m_uiSpriteGround;
		}
	}

    /// <summary>
    /// Clear grades and clear counts are keyed by stage ID, while reward flags are keyed by stage
    /// index, as SetRewardStage is called with m_nNowStageIndex.
    /// </summary>
    private Dictionary<int, GCryptValue<int>> m_hashClearGrade = new Dictionary<int, GCryptValue<int>>();
    private Dictionary<int, GCryptValue<bool>> m_hashReward = new Dictionary<int, GCryptValue<bool>>();
	private Dictionary<int, GCryptValue<int>> m_hashClearCount = new Dictionary<int, GCryptValue<int>>();

	/// <summary>
	/// -1 marks the count as stale, so Flower recounts on its next read; UpdateStageClearGrade and
	/// Load reset it.
	/// </summary>
	private int m_nFlowerCache = -1;

	public bool naviMoving
	{
		get
		{
			// True from MoveNaviPos until OnStageClear clears m_coroutineMove at its end.
			return (null != m_coroutineMove);
		}
	}
	public int nowStageIndex
	{
		get
		{
            if(null == m_cvNowStageIndex) m_cvNowStageIndex = new GCryptValue<int>();
			return m_cvNowStageIndex.value;
		}
		set
		{
            if(null == m_cvNowStageIndex) m_cvNowStageIndex = new GCryptValue<int>();
			// changed is raised only on a real change, so writing the same index again does not
			// force a save.
			if(m_cvNowStageIndex.value != value) 
			{
                m_cvNowStageIndex.value = value;
				changed = true;
			}
		}
	}
	public int playStageIndex
	{
		get
		{
            if(null == m_cvPlayStageIndex) m_cvPlayStageIndex = new GCryptValue<int>();
			return m_cvPlayStageIndex.value;
		}
		set
		{
            if(null == m_cvPlayStageIndex) m_cvPlayStageIndex = new GCryptValue<int>();
			if(m_cvPlayStageIndex.value != value) 
			{
                m_cvPlayStageIndex.value = value;
				changed = true;
			}
		}
	}
	public int Lv
	{
		get
		{
			// Goes through GetStageID, so before Init fills the map this returns 1.
			return GSingletonMono<PWorldMapManager>.Inst.GetStageID(nowStageIndex);
		}
	}
	public int Flower
	{
		get
		{
			if(-1 == m_nFlowerCache)
			{
				m_nFlowerCache = 0;
				foreach(KeyValuePair<int, GCryptValue<int>> pair in m_hashClearGrade)
				{
					// Counts only stages with grade exactly 3; grades {1:3, 2:2, 5:3} give 2.
					if(3 == pair.Value.value) m_nFlowerCache++;
				}
			}
			return m_nFlowerCache;
		}
	}

//  Monobehaviour Functions
	void Update()
	{
		Camera cameraUI = UICamera.first.cachedCamera;

		if(null != cameraUI)
		{
			foreach(KeyValuePair<int, PUIStage> pair in m_hashStageUI)
			{
				// Each frame, shows or hides every node by whether PUIWorldMapObjPanel.IsViewIn
				// reports it in the UI camera's view.
				pair.Value.visible = PUIWorldMapObjPanel.IsViewIn(cameraUI, pair.Value.tmCache.position, 0.15f);
			}
		}

		// Proceeds only when the marker has been placed, progress has moved past it, the played
		// stage has a grade above 0 and no move is running. Example: marker at 4, nowStageIndex 5,
		// played stage graded 2 → proceeds.
		if(-1 != m_nNowStageIndex && m_nNowStageIndex < nowStageIndex && 0 < GetStageClearGrade(GetStageID(playStageIndex)) && null == m_coroutineMove)
		{
			// Reward Stage Check
			PUIStage uiStage = _GetStageUI(m_nNowStageIndex);
			// GetRewardStage defaults to true, so a reward node opens its popup once and then
			// stores false.
			if(null != uiStage && uiStage.reward && GetRewardStage(m_nNowStageIndex))
			{
				SetRewardStage(m_nNowStageIndex, false);
				GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevelReward.lv = uiStage.stageID;
				GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevelReward.gameObject.SetActive(true);
			}
			// While the reward popup is open the move waits; Update retries every frame until the
			// popup closes.
			if(false == GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevelReward.gameObject.activeSelf)
			{
				m_nNowStageIndex = nowStageIndex;
				MoveNaviPos(m_nNowStageIndex);
			}
		}
	}

    public override void Awake()
    {
		base.Awake();

		// Init fills these slots, so it must run after Awake.
		m_uiScrollView = new UIScrollView[3];
	}
	public void Reset()
    {
        // Makes the next Init place the marker at nowStageIndex instead of where it was last
        // shown.
        m_nNowStageIndex = -1;
    }
	public void Init()
    {
		GameObject obj = null;
		int nTheme = 1;
		int nLastStageID = 0;
		Vector3 vPrev = Vector3.zero;

		GameObject objNodePanel = GameObject.Find("UI Root (2D)/Panel_LevelNode");
		GameObject objBGPanel = GameObject.Find("UI Root (2D)/Panel_BG");
        GameObject objBGDynamic = GameObject.Find("UI Root (2D)/Panel_BG_Dynamic");

		m_uiScrollView[0] = objNodePanel.GetComponent<UIScrollView>();
		m_uiScrollView[1] = objBGPanel.GetComponent<UIScrollView>();
        m_uiScrollView[2] = objBGDynamic.GetComponent<UIScrollView>();
        m_uiObjectPanel = objBGDynamic.GetComponent<PUIWorldMapObjPanel>();

		m_hashStageID.Clear();
		m_hashStageUI.Clear();
		m_nGroundHeight = 0;
		if(null != uiSpriteGround)
		{
			uiSpriteGround.height = m_nGroundHeightInit;
		}

		int nCount = 0;
		// Stops at the first missing theme number. nCount keeps counting across themes, so indices
		// are continuous.
		while(null != (obj = GameObject.Find(string.Format("Panel_LevelNode/Location/Theme{0}", nTheme))))
		{
			Transform tmTheme = obj.transform;

			for(int n = 0 ; n < tmTheme.childCount ; n++)
			{
				Transform tmNode = tmTheme.GetChild(n);
				// A name with two '-' parts is a playable stage, parsed from its second part; any
				// other name is a locked node, read from its third part. Every name needs at least
				// two parts because id is always taken from the second part.
				string[] strArray = tmNode.name.Split('-');
				PUIStage uiStage = tmNode.gameObject.GetComponent<PUIStage>();

				if(null == uiStage) uiStage = tmNode.gameObject.AddComponent<PUIStage>();

				uiStage.pos = tmTheme.localPosition + tmNode.localPosition;
				uiStage.id = strArray[1];

				if(2 == strArray.Length)
				{
					int nStageID = int.Parse(strArray[1]);

					uiStage.stageID = nStageID;
					uiStage.stageIndex = nCount;
					uiStage.lockStage = false;
					
					nLastStageID = nStageID;
					m_hashStageID.Add(nCount, nStageID);

					int nGrade = GetStageClearGrade(nStageID);

					uiStage.SetClear(nGrade, (playStageIndex == nCount));
					if(playStageIndex != nCount)
					{
						m_uiObjectPanel.SetClear(strArray[1], (0 < nGrade) ? true : false, false);
					}


					// The help prefab goes on the node right after nowStageIndex, replacing any
					// earlier instance.
					if((nowStageIndex + 1) == nCount)
					{
						if(null != m_goHelp)
						{
							GameObject.Destroy(m_goHelp);
						}
						if(null != (m_goHelp = GameObject.Instantiate(Resources.Load("Prefabs/Worldmap/Help")) as GameObject))
						{
							Transform tm = m_goHelp.transform;
							tm.parent = uiStage.tmCache;
							tm.localPosition = Vector3.zero;
							tm.localRotation = Quaternion.identity;
							tm.localScale = Vector3.one;
						}
					}
				}
				else
				{
					uiStage.stageID = GValueParse.IntParse(strArray[2]);
					uiStage.lockStage = true;
					uiStage.stageIndex = nCount;
					// A locked node shows grade 1 once nowStageIndex is past it.
					uiStage.SetClear((nowStageIndex > nCount) ? 1 : 0, (nowStageIndex == nCount));
					m_hashStageID.Add(nCount, nLastStageID);
				}

				if(0 < nCount)
				{
					// Vertical gap from the previous node; the first node adds nothing. Example:
					// marker at 3, nowStageIndex 5 — gaps up to node 3 go to the sprite now, gaps
					// for nodes 4 and 5 go to m_nGroundHeight.
					int nDistance = (int)(uiStage.pos.y - vPrev.y);
					// Up to the node the marker shows it grows now; past it, up to the current
					// stage, m_nGroundHeight keeps it for the marker's move to grow.
					if(((-1 == m_nNowStageIndex) ? nowStageIndex : m_nNowStageIndex) >= nCount)
					{
						uiSpriteGround.height += nDistance;
					}
					else if(nowStageIndex >= nCount)
					{
						m_nGroundHeight += nDistance;
					}
				}

				m_hashStageUI.Add(nCount, uiStage);

				nCount++;
				vPrev = uiStage.pos;
			}
			nTheme++;
		}

		// 배경 MaxHeight
		Bounds boundBG = NGUIMath.CalculateRelativeWidgetBounds(GameObject.Find("UI Root (2D)/Panel_BG/Bg/Sprite (Desert)").transform);
		// A background 5000 tall in a panel clipped to 1000 gives a limit of -4000.
		m_fMaxScrollView = -(boundBG.size.y - m_uiScrollView[0].panel.finalClipRegion.w);


		if(-1 == m_nNowStageIndex) m_nNowStageIndex = nowStageIndex;
		SetNaviPos(m_nNowStageIndex);
		// Strength 1000 snaps the panels almost at once, unlike the 6 used while the marker walks.
		_UpdateScrollPos(uiNavi.tmCache.position, 1000.0f);
	}

    public void SetNaviPos(int nStageIndex)
    {
		PUIStage uiObj = _GetStageUI(nStageIndex);
		if(null != uiObj)
		{
			// Parents the marker to the node so it sits at the node's origin; an unknown index
			// does nothing.
			uiNavi.nowStageIndex = nStageIndex;
			uiNavi.tmCache.parent = uiObj.tmCache;
			uiNavi.tmCache.localPosition = Vector3.zero;
			uiNavi.tmCache.localRotation = Quaternion.identity;
			uiNavi.tmCache.localScale = Vector3.one;
		}

	}
	public void MoveNaviPos(int nStageIndex)
	{
		if(null == m_coroutineMove)
		{
			// Set before the coroutine starts, so Update stops triggering further moves.
			m_nNowStageIndex = nStageIndex;
			m_coroutineMove = StartCoroutine(OnStageClear(uiNavi.nowStageIndex, nStageIndex));
		}
	}
	public int GetStageID(int nStageIndex)
    {
		int val = 0;
        if(m_hashStageID.TryGetValue(nStageIndex, out val))
		{
			return val;
		}

		// An unknown index gives 1, not 0.
		return 1;
	}
	public void UpdateStageClearGrade(int nStageID, int nGrade)
    {
        GCryptValue<int> val = null;
		if(false == m_hashClearGrade.TryGetValue(nStageID, out val))
		{
            val = new GCryptValue<int>();
			m_hashClearGrade.Add(nStageID, val);
		}

		// Overwrites with any grade, even a lower one; the cache is cleared so the Flower
		// achievement below sees a fresh count.
		val.value = nGrade;
		m_nFlowerCache = -1;
		changed = true;

		// 컬리브 달성 - 스테이지 클리어
		GSingletonMono<PAchievementsManager>.Inst.UpdateProgress(PAchievementsCsv.E_TYPE.StageClear, GetStageID(nowStageIndex));
		GSingletonMono<PAchievementsManager>.Inst.UpdateProgress(PAchievementsCsv.E_TYPE.Flower, Flower);

	}
	public int GetStageClearGrade(int nStageID)
    {
        GCryptValue<int> val = null;
        if(m_hashClearGrade.TryGetValue(nStageID, out val))
		{
			return val.value;
		}
		return 0;
	}
    public void SetRewardStage(int nStageIndex, bool IsEnable)
    {
        GCryptValue<bool> val = null;
		if(false == m_hashReward.TryGetValue(nStageIndex, out val))
		{
            val = new GCryptValue<bool>();
			m_hashReward.Add(nStageIndex, val);
		}

		val.value = IsEnable;
		changed = true;
	}
	public bool GetRewardStage(int nStageIndex)
    {
        GCryptValue<bool> val = null;
        if(m_hashReward.TryGetValue(nStageIndex, out val))
		{
			return val.value;
		}
		// A missing entry means the reward is still available.
		return true;
	}
	public void AddStageClearCount(int nStageID)
    {
        GCryptValue<int> val = null;
		if(false == m_hashClearCount.TryGetValue(nStageID, out val))
		{
            val = new GCryptValue<int>();
			m_hashClearCount.Add(nStageID, val);
		}

		// The first call creates the entry at 0 and raises it to 1.
		val.value++;
		changed = true;
	}
	public int GetStageClearCount(int nStageID)
    {
        GCryptValue<int> val = null;
        if(m_hashClearCount.TryGetValue(nStageID, out val))
		{
			return val.value;
		}
		return 0;
	}
	public bool Save(bool cloud)
    {
		// A cloud save always writes and leaves changed set, so the next local save also writes. A
		// local save writes nothing and returns false when nothing has changed.
		if(cloud)
		{
            GSingletonMono<GVBCloudServiceManager>.Inst.SetString("pvz_usr_m_hashClearGrade", PCommon.Dic2String<int,int>(m_hashClearGrade));
            GSingletonMono<GVBCloudServiceManager>.Inst.SetString("pvz_usr_m_hashReward", PCommon.Dic2String<int,bool>(m_hashReward));
            GSingletonMono<GVBCloudServiceManager>.Inst.SetString("pvz_usr_m_hashClearCount", PCommon.Dic2String<int,int>(m_hashClearCount));
			// These keys must match the ones Load reads, spelling included.
			GSingletonMono<GVBCloudServiceManager>.Inst.SetInt("pvz_usr_m_nNowStagetIndex", nowStageIndex);
			GSingletonMono<GVBCloudServiceManager>.Inst.SetInt("pvz_usr_m_nPlayStagetIndex", playStageIndex);
			changed = true;
		}
		else
		{
			if(false == changed) return false;

            GCryptPlayerPrefs.SetString("pvz_usr_m_hashClearGrade", PCommon.Dic2String<int,int>(m_hashClearGrade));
            GCryptPlayerPrefs.SetString("pvz_usr_m_hashReward", PCommon.Dic2String<int,bool>(m_hashReward));
            GCryptPlayerPrefs.SetString("pvz_usr_m_hashClearCount", PCommon.Dic2String<int,int>(m_hashClearCount));
			GCryptPlayerPrefs.SetInt("pvz_usr_m_nNowStagetIndex", nowStageIndex);
			GCryptPlayerPrefs.SetInt("pvz_usr_m_nPlayStagetIndex", playStageIndex);
			changed = false;
		}
        return true;
    }
	public void Load(bool cloud)
    {
		m_nFlowerCache = -1;
        // A cloud load rebuilds the map at once and marks the data changed; a local load does not
        // call Init. Missing keys give empty strings and 0.
        if(cloud)
        {
            PCommon.String2Dic(m_hashClearGrade, GSingletonMono<GVBCloudServiceManager>.Inst.GetString("pvz_usr_m_hashClearGrade", string.Empty));
            PCommon.String2Dic(m_hashReward, GSingletonMono<GVBCloudServiceManager>.Inst.GetString("pvz_usr_m_hashReward", string.Empty));
            PCommon.String2Dic(m_hashClearCount, GSingletonMono<GVBCloudServiceManager>.Inst.GetString("pvz_usr_m_hashClearCount", string.Empty));
			nowStageIndex = GSingletonMono<GVBCloudServiceManager>.Inst.GetInt("pvz_usr_m_nNowStagetIndex", 0);
			playStageIndex = GSingletonMono<GVBCloudServiceManager>.Inst.GetInt("pvz_usr_m_nPlayStagetIndex", 0);

			Reset();
			Init();

			changed = true;
		}
		else
		{
            PCommon.String2Dic(m_hashClearGrade, GCryptPlayerPrefs.GetString("pvz_usr_m_hashClearGrade", string.Empty));
            PCommon.String2Dic(m_hashReward, GCryptPlayerPrefs.GetString("pvz_usr_m_hashReward", string.Empty));
            PCommon.String2Dic(m_hashClearCount, GCryptPlayerPrefs.GetString("pvz_usr_m_hashClearCount", string.Empty));
			nowStageIndex = GCryptPlayerPrefs.GetInt("pvz_usr_m_nNowStagetIndex", 0);
			playStageIndex = GCryptPlayerPrefs.GetInt("pvz_usr_m_nPlayStagetIndex", 0);

			changed = false;
		}
	}
	
	private PUIStage _GetStageUI(int nStageIndex)
    {
		PUIStage ui = null;
		if(m_hashStageUI.TryGetValue(nStageIndex, out ui))
		{
			return ui;
		}
		return null;
	}
	private IEnumerator OnStageClear(int nStageIndexNow, int nStageIndexNext)
    {
		PUIStage uiStageNow = _GetStageUI(nStageIndexNow);
		PUIStage uiStageNext = _GetStageUI(nStageIndexNext);

		if(null != uiStageNow)
		{
			// Drains the pending height 5 units every 0.02 s; 12 grows as 5, 5, 2.
			while(0 < m_nGroundHeight)
			{
				int nStep = Mathf.Min(m_nGroundHeight, 5);
				uiSpriteGround.height += nStep;
				m_nGroundHeight -= nStep;
				yield return new WaitForSeconds(0.02f);
			}

			// Waits for the object panel's clear animation of the stage being left.
			yield return StartCoroutine(m_uiObjectPanel.OnClear(uiStageNow.id, true, true));

			if(null != uiStageNext)
			{
				Vector3 vSrc = uiStageNow.pos;
				Vector3 vDst = uiStageNext.pos;
				Vector3 vDistance = vDst - vSrc;
				Vector3 vDir = vDistance.normalized;
				// Moves in a straight local-space line at 100 units per second, clamping the last
				// step so it lands exactly. Dragging is disabled meanwhile so the user cannot
				// scroll against the spring.
				float fDistance = vDistance.magnitude;

				// 이동방향 초기화.
				if(vSrc.x < vDst.x)
				{
					uiNavi.motion = PUINavi.E_MOTION.MoveRight;
				}
				else
				{
					uiNavi.motion = PUINavi.E_MOTION.MoveLeft;
				}

				// 이동 Sound.
				GSound sound = GSingletonMono<GSoundManager>.Inst.Add("Sounds/Navi-Move", true);

				colliderDrag.enabled = false;

				const float fSpeed = 100.0f;
				while(0 < fDistance)
				{
					float fMovement = Time.deltaTime * fSpeed;
					if(fDistance < fMovement)
					{
						fMovement = fDistance;
					}
					uiNavi.tmCache.localPosition += (vDir * fMovement);
					fDistance -= fMovement;
					_UpdateScrollPos(uiNavi.tmCache.position, 6.0f);
					yield return null;
				}
				colliderDrag.enabled = true;

				if(null != sound) GSingletonMono<GSoundManager>.Inst.Remove(sound);

				uiNavi.motion = PUINavi.E_MOTION.Arrived;
				// Re-parenting to the destination node removes any drift left by the stepwise
				// moves.
				SetNaviPos(nStageIndexNext);
				if(nextPopup)
				{
					nextPopup = false;
				}

				// Only the listed stage IDs trigger a placement or the max-clear popup.
				switch(GSingletonMono<PWorldMapManager>.Inst.GetStageID(nStageIndexNext))
				{
				case 6:		GSingletonMono<GTapJoyManager>.Inst.ShowPlacement("Level6");	break;
				case 20:	GSingletonMono<GTapJoyManager>.Inst.ShowPlacement("Level20");	break;
				case 35:	GSingletonMono<GTapJoyManager>.Inst.ShowPlacement("Level35");	break;
				case 171:	GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevelMaxClear.gameObject.SetActive(true);	break;
				}

			}
			else
			{
				// With no next node the marker is at the last stage, so only the max-clear popup
				// opens.
				GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevelMaxClear.gameObject.SetActive(true);
			}

		}
		// Cleared on every path, including a missing current node, so naviMoving turns false and a
		// new move can start.
		m_coroutineMove = null;
	}
	private void _UpdateScrollPos(Vector3 vPos, float strength)
    {
		// Negating the panel-local point gives the panel offset that brings that point to the
		// panel's origin.
		Vector3 vec = -m_uiScrollView[0].panel.cachedTransform.InverseTransformPoint(vPos);
		
		if (!m_uiScrollView[0].canMoveHorizontally) {
			vec.x = m_uiScrollView[0].panel.cachedTransform.localPosition.x;
		}
		
		if (!m_uiScrollView[0].canMoveVertically) {
			vec.y = m_uiScrollView[0].panel.cachedTransform.localPosition.y;
		}

		// Clamps y between m_fMaxScrollView and 0.
		vec.y = Mathf.Min(vec.y, 0.0f);
		vec.y = Mathf.Max(vec.y, m_fMaxScrollView);
		// All three panels get the same target so the backgrounds stay aligned with the nodes.
		for(int n = 0 ; n < m_uiScrollView.Length ; n++)
		{
			SpringPanel.Begin(m_uiScrollView[n].panel.cachedGameObject, vec, strength);
		}
    }

}
