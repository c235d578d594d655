/*
 * Shows the pre-level popup for a stage: its number, earned stars, mission targets, booster slots,
 * a reward marker and a clover notice. Init is the entry point; it returns pooled icons from an
 * earlier showing, activates the popup, loads the stage map and builds every section from it.
 * Mission and booster icons come from GPoolManager and are tracked in lists so that Release and
 * ReleaseBooster can hand them back. FixedUpdate rebuilds the booster slots every tick. OnGo
 * either spends a heart and loads the Level scene, or routes to the heart shop.
 */
using UnityEngine;
using System.Collections.Generic;


public class PUIPopupLevel : PUIBase
{
    public UILabel lbLevel;
    public GameObject goReward;
    public GameObject goCloverNotice;

    int m_stageID;
    int m_stageIndex;


    List<GameObject> listMissionIcon = new List<GameObject>();


    PMapData m_map = new PMapData();
    List<GameObject> listBooster = new List<GameObject>();


    void Start()
    {
    }


    /// <summary>
    /// Returns every pooled mission and booster icon and empties both lists, so a repeated Init
    /// does not stack icons from the previous stage.
    /// </summary>
    void Release()
    {
        for( int i = 0; i < listMissionIcon.Count; ++i )
        {
            GSingletonMono<GPoolManager>.Inst.Delete( listMissionIcon[i] );
        }
        listMissionIcon.Clear();

        ReleaseBooster();
    }

    void ReleaseBooster()
    {
        for( int i = 0; i < listBooster.Count; ++i )
        {
            GSingletonMono<GPoolManager>.Inst.Delete( listBooster[i] );
        }
        listBooster.Clear();
    }


    void FixedUpdate()
    {
        // Booster icons are deleted and recreated every tick, so the shown quantities follow the
        // current item counts, for example after a purchase in the item shop.
        RefreshBoosterCount();
    }

    public void RefreshBoosterCount()
    {
        ReleaseBooster();
        InitBooster();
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


    /// <summary>
    /// IsRewardLevel only toggles the reward marker; stageIndex is kept for ChangeLevelScene.
    /// </summary>
    public void Init( int stageID, int stageIndex, bool IsRewardLevel )
    {
        Release();
        
        this.gameObject.SetActive( true );

        m_stageID    = stageID;
        m_stageIndex = stageIndex;

        string sPath = string.Format( "Map/{0}", m_stageID );
        // A failed load is only logged; the popup is still built from whatever m_map holds.
        if( false == m_map.Load( sPath ) )
        {
            Debug.LogError("PUIPopupLevel:Start() false == m_map " + sPath );
        }

        lbLevel.text = string.Format( Localization.Get("PopLevel_lv"), m_stageID );

        InitGrade();
        InitMission();
        InitBooster();

        GSingletonMono<PTutorialManager>.Inst.Show( 10, "Level" );

        if( IsRewardLevel )
        {
            goReward.SetActive( true );
        }
        else
        {
            goReward.SetActive( false );
        }
       
        bool isCloverNoticeOn = false;
    
       // Example: a clear count of 2 hides the clover notice, and a count of 3 or more shows it.
       if(GSingletonMono<PWorldMapManager>.Inst.GetStageClearCount( m_stageID )< 3)
        {
            isCloverNoticeOn = false;
            
        }
       else
        {
            isCloverNoticeOn = true;
        }

       goCloverNotice.SetActive(isCloverNoticeOn);
    }

    private void InitGrade()
    {
        int grade = GSingletonMono<PWorldMapManager>.Inst.GetStageClearGrade( m_stageID );
        Debug.Log( string.Format("PUIPopupLevel:InitGrade() grade={0} maxScore={1}", grade, m_map.score ) );

        ActivateGrade( grade );
    }

    void ActivateGrade( int grade )
    {
        // Star i is lit when i <= grade. Grade 2 lights stars 1 and 2 and hides star 3; grade 0
        // hides all three.
        for( int i = 1; i <= 3; ++i )
        {
            var sTarget = string.Format("Animation/Level Rating/Rating-{0}/Mark/Sprite", i );

            Debug.Log( string.Format("PUIPopupLevel:ActivateGrade({0}) = {1}", i, sTarget ) );

            if( i <= grade )
            {
                transform.Find( sTarget ).gameObject.SetActive( true );
            }
            else
            {
                transform.Find( sTarget ).gameObject.SetActive( false );
            }            
        }
    }

    void InitMission()
    {
        EMission[] arrMission = m_map.missionType;
        int[] arrCount = m_map.missionCnt;

        // Mission slot objects are numbered from 1, so index i maps to Mission-{i+1}. missionCnt
        // must be at least as long as missionType.
        for( int i = 0; i < arrMission.Length; ++i )
        {
            var lockTargetPath = string.Format("Animation/Mission/Mission-{0}/Sprite (Lock)", i+1);
            var infoTargetPath = string.Format("Animation/Mission/Mission-{0}/Mission Qty", i+1);

            bool onLockedTarget = false;

            // A NONE entry shows only the lock sprite and gets no count or icon.
            if( EMission.NONE == arrMission[i] )
            {
                onLockedTarget = true;
            }

            transform.Find( lockTargetPath ).gameObject.SetActive( onLockedTarget );
            transform.Find( infoTargetPath ).gameObject.SetActive( false == onLockedTarget );

            if( onLockedTarget )
            {
                continue;
            }

            
            var lbTargetPath = string.Format("Animation/Mission/Mission-{0}/Mission Qty/Label (Mission Qty)", i+1);
            UILabel lbMission = transform.Find( lbTargetPath ).GetComponent<UILabel>();
            lbMission.text = arrCount[i].ToString();

            var iconTargetPath = string.Format("Animation/Mission/Mission-{0}/Location (Icon)", i+1);//Transform of prefabs holder
            Transform tmIconHolder = transform.Find( iconTargetPath );

            MakeMissionIcon( i, tmIconHolder, arrMission[i] );
        }
    }


    bool MakeMissionIcon( int pos, Transform holder, EMission mission )
    {
        var sPrefabName = PHudMission.GetMissionPrefabName( mission );
        Debug.Log( string.Format("PUIPopupLevel:MakeMissionIcon() pos={0}, prefab={1}", pos, sPrefabName ) );

        // A mission with no prefab name gets no icon, and nothing is added to the list.
        if( string.IsNullOrEmpty( sPrefabName ) )
        {
            return false;
        }

        GameObject go = GSingletonMono<GPoolManager>.Inst.Add( sPrefabName, holder );

        if( null == go )
        {
            Debug.LogError( string.Format("PUIPopupLevel:MakeMissionIcon() pos={0},type={1} not found prefab", pos, mission ) );
            return false;
        }

        // The pooled object is re-parented and reset to the holder's origin at unit scale, then
        // shown and recorded for Release.
        var trans = go.transform;
        trans.parent   = holder;
        trans.localPosition = Vector3.zero;
        trans.localScale    = Vector3.one;
        go.SetActive( true );

        listMissionIcon.Add( go );

        return true;
    }

    void InitBooster()
    {
        for( int i = 0; i < m_map.extSetting.booster.Length; ++i )
        {
            PItemManager.E_TYPE booster = m_map.extSetting.booster[i];

            var path       = string.Format("Animation/Boosters/Booster-{0}", i+1);
            var sLocked    = path + "/Sprite (Lock)";


            var sAdd       = path + "/Item Add";//'add' name shows gray background booster
            var sQty       = path + "/Item Qty";
            var sQtyLabel  = path + "/Item Qty/Label (ItemQty)";

            var sTmPrefabs = path + "/Location (Booster)";


            // Only these six item types fill a booster slot. Any other value shows the slot as
            // locked, with both the quantity and add nodes hidden.
            switch( booster )
            {
            case PItemManager.E_TYPE.PetDelete:
            case PItemManager.E_TYPE.ChangePos:
            case PItemManager.E_TYPE.MoveInc:
            case PItemManager.E_TYPE.Cross:
            case PItemManager.E_TYPE.Bomb:
            case PItemManager.E_TYPE.Unicorn:
                transform.Find( sLocked ).gameObject.SetActive( false );

                Transform holder = transform.Find( sTmPrefabs );
                holder.gameObject.SetActive( true );
                GameObject go = PItemManager.MakeBoosterIcon( booster, holder );

                // Tracked so the next RefreshBoosterCount returns the icon to the pool before
                // making a new one.
                listBooster.Add( go );

                int quantity = GSingletonMono<PItemManager>.Inst.GetAmount( booster );
                // Example: 3 owned shows the quantity node with "x3"; 0 owned shows the add node
                // instead.
                if( 0 < quantity )
                {
                    transform.Find( sQty ).gameObject.SetActive( true );
                    transform.Find( sAdd ).gameObject.SetActive( false );

                    UILabel lbItem = transform.Find( sQtyLabel ).GetComponent<UILabel>();
                    lbItem.text = string.Format("x{0}", quantity );
                }
                else
                {
                    transform.Find( sQty ).gameObject.SetActive( false );
                    transform.Find( sAdd ).gameObject.SetActive( true  );
                }
                break;

            default:
                transform.Find( sLocked ).gameObject.SetActive( true  );
                transform.Find( sQty    ).gameObject.SetActive( false );
                transform.Find( sAdd    ).gameObject.SetActive( false );
                break;
            }
        }
    }


    public void OnBuyBooster()
    {
        Debug.Log("PUIPopupItemShop:OnBuy()");
        // Opens the item shop on top; this popup stays active.
        GSingletonMono<PWorldMapUIManager>.Inst.uiPopupItemShop.gameObject.SetActive(true);
    }

    public void OnGo()
    {
        Debug.Log("PUIPopupLevel:OnGo() heart="+GSingletonMono<PUserManager>.Inst.Heart );

        // With no hearts the heart shop opens; a free heart from its ad starts the level through
        // this popup's scene-change callback.
        if( 0 >= GSingletonMono<PUserManager>.Inst.Heart )
        {
            this.gameObject.SetActive(false);
	        GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.gameObject.SetActive(true);

            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupHeartShop.Init( ChangeLevelScene );
            return;
        }
        ChangeLevelScene();
    }

    void ChangeLevelScene()//CB on heartshop free heart
    {
        // The heart is spent before the scene loads, and playStageIndex carries the chosen stage
        // into the Level scene. Example: 1 heart becomes 0.
        GSingletonMono<PUserManager>.Inst.Heart--;
        GSingletonMono<PWorldMapManager>.Inst.playStageIndex = m_stageIndex;

        UnityEngine.SceneManagement.SceneManager.LoadScene("Level");
    }

    public void OnClose()
    {
        this.gameObject.SetActive(false);
    }
}
