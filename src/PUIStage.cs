/*
 * Drives one stage node on the world map. Awake caches the node's road, lock and label children
 * and its stage-button sprite, and adds a UIButtonMessage that routes clicks to OnClickStage.
 * SetClear spawns a release or rating prefab under the node and switches between its uncleared and
 * cleared visuals. Nodes with a "Stage Lock (Deco)" child take the lock path throughout.
 * OnClickStage compares stageIndex with PWorldMapManager's current index to decide whether to open
 * the locked-level popup or the level popup.
 */
using UnityEngine;

public class PUIStage : PUIBase
{	
	#region VARIABLE

	Transform 			m_tmCache		= null;
	Transform			m_tmRoadUnclear = null;
	Transform			m_tmRoadClear	= null;
	Transform			m_tmLocked		= null;
	UILabel				m_uiLabelNum	= null;
	int					m_nStageID		= 0;

	UISprite[]  m_uiSpriteChild = null;
	UILabel[]   m_uiLabelChild = null;

	UISprite	m_uiStageButton = null;

	GameObject	m_goClear = null;
	Animator	m_animatorClear = null;

	bool		m_IsClear = false;

	#endregion VARIABLE

	#region PROPERTIES

	public string				id					{ get; set; }
	/// <summary>
	/// new hides the pos member inherited from PUIBase, so code holding a PUIBase reference reads
	/// the base member, not this one.
	/// </summary>
	public new Vector3			pos					{ get; set; }
	public int					stageIndex			{ get; set; }
	public bool					lockStage			{ get; set; }
	public bool					reward				{ get; set; }

	/// <summary>
	/// Only enables or disables the widget components collected in Awake; the GameObjects stay
	/// active. Before Awake the arrays are null, so setting this does nothing.
	/// </summary>
	public bool					visible
	{
		set
		{
			if (m_uiSpriteChild != null)
			{
				for (int i=0; i<m_uiSpriteChild.Length; i++)
				{
					m_uiSpriteChild[i].enabled = value;
				}
			}
			
			if (m_uiLabelChild != null)
			{
				for (int i=0; i<m_uiLabelChild.Length; i++)
				{
					m_uiLabelChild[i].enabled = value;
				}
			}
		}
	}

	public Transform			tmCache
	{
		get
		{
			// Caches transform on first access, so it also works when called before Awake.
			if (null == m_tmCache) m_tmCache = this.transform;
			
			return m_tmCache;
		}
	}

	public int					stageID
	{
		get
		{
			return m_nStageID;
		}

		set
		{
			m_nStageID = value;
			
			// Only nodes without the lock deco show the number. The label reference is found in
			// Awake, so a value set earlier is stored but never reaches the label.
			if (null != m_uiLabelNum && null == m_tmLocked)
			{
				m_uiLabelNum.text = m_nStageID.ToString();
			}
		}
	}

	#endregion PROPERTIES


	#region OVERRIDE_FUNCTION

	public override void Awake()
	{
		base.Awake();

		m_tmRoadUnclear = this.tmCache.FindChild("Sprite (Road) D");
		m_tmRoadClear = this.tmCache.FindChild("Sprite (Road)");
		m_tmLocked = this.tmCache.FindChild("Stage Lock (Deco)");
		// The "Reward Level" child marks a reward stage; the flag is forwarded to the level popup
		// on click.
		if (null != this.tmCache.FindChild("Reward Level"))
			reward = true;
		else
			reward = false;
		
		Transform tmLevel = this.tmCache.FindChild("Label (Level)");
		if (null != tmLevel)
		{
			m_uiLabelNum = tmLevel.gameObject.GetComponent<UILabel>();
		}

		// By default these calls skip components on inactive children, so such widgets are not
		// toggled by visible.
		m_uiSpriteChild = this.GetComponentsInChildren<UISprite>();
		m_uiLabelChild = this.GetComponentsInChildren<UILabel>();
		for (int i=0; i<m_uiSpriteChild.Length; i++)
		{
			if (m_uiSpriteChild[i].name.Equals("Sprite (StageBtn)"))
			{
				m_uiStageButton = m_uiSpriteChild[i];
				break;
			}
		}

		// The component is added at runtime and bound to OnClickStage by name, so a rename must
		// also change this string.
		UIButtonMessage btnMsg = this.gameObject.AddComponent<UIButtonMessage>();
		btnMsg.target = this.gameObject;
		btnMsg.functionName = "OnClickStage";
	}

	#endregion OVERRIDE_FUNCTION


	/// <summary>
	/// 스테이지 클리어 여부 (0:No clear)
	/// </summary>
	public void SetClear(int nClear, bool IsAnimation)
	{
		// Any value above 0 counts as cleared. For nodes without the lock, the value also picks
		// the prefab suffix; for example, 3 loads "Level Rating on Map-3".
		m_IsClear = 0<nClear? true:false;

		if (m_IsClear)
		{
			if (null != m_goClear)
			{
				// The previous clear object is destroyed first, so repeated calls keep only one
				// attached.
				Destroy(m_goClear);
			}
			
			string strPrefab = string.Empty;
			string strTrigger = string.Empty;
			if (null != m_tmLocked)
			{
				strPrefab = "Prefabs/Worldmap/Level Release on Map";
				strTrigger = "MapObj Stay";
			}
			else
			{
				strPrefab = "Prefabs/Worldmap/Level Rating on Map-"+nClear.ToString();
				strTrigger = "Level Rating on Map (Stay)";
			}
			if (null != (m_goClear = Instantiate(Resources.Load(strPrefab)) as GameObject))
			{
				Transform tmClear = m_goClear.transform;
				tmClear.parent = this.tmCache;
				tmClear.localPosition = Vector3.zero;
				tmClear.localRotation = Quaternion.identity;
				tmClear.localScale = Vector3.one;

				// The stay trigger is sent only when IsAnimation is false, so the clear animation
				// is skipped. With true, the animator runs from its default state.
				if (null != (m_animatorClear = m_goClear.GetComponentInChildren<Animator>()) && !IsAnimation)
				{
					m_animatorClear.SetTrigger(strTrigger);
				}
			}

			m_uiStageButton.spriteName = "StageButton";
		}

		// This block also runs for uncleared stages, showing the lock or the uncleared road.
		if (null != m_tmLocked)
		{
			m_tmLocked.gameObject.SetActive(!m_IsClear);
		}
		else
		{
			if (null != m_tmRoadUnclear) m_tmRoadUnclear.gameObject.SetActive(!m_IsClear);
			if (null != m_tmRoadClear) m_tmRoadClear.gameObject.SetActive(m_IsClear);
		}
	}

	public void OnClickStage()
	{
		// return if navi is moving
		if (GSingletonMono<PWorldMapManager>.Inst.naviMoving) return;

		if (lockStage)
		{
			// A locked node responds only when it is the current stage.
			if (GSingletonMono<PWorldMapManager>.Inst.nowStageIndex == stageIndex)
			{
				GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevelLocked.Init(m_nStageID);		
			}
		}
		else
		{
			// Nodes up to the current index open the level popup. For example, with nowStageIndex
			// 5, stageIndex 3 opens it and 7 is ignored.
			if (GSingletonMono<PWorldMapManager>.Inst.nowStageIndex >= stageIndex)
			{
				GSingletonMono<PWorldMapUIManager>.Inst.uiPopupLevel.Init(stageID, stageIndex, reward);
			}
		}
	}
}
