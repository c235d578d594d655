/*
 * Drives one lab slot in the lab popup. Awake attaches lock, pending, finish and fail views to
 * child objects and wires their callbacks to this node. Init then loads the slot's CSV row and
 * status and fills the views in the current language. FixedUpdate re-reads the status from
 * PLabManager every tick and shows only the matching view, so changes made by the callbacks appear
 * on the next tick. Unlocking costs berries, finishing early costs clovers, and receiving mails
 * the reward and returns the slot to pending.
 */
using UnityEngine;
using System.Collections.Generic;

public class PUIPopupLabNode : PUIBase
{
    PUILabLock uiLock;
    PUILabPending uiPending;
    PUILabFinish uiFinish;
    PUILabFail uiFail;

    Transform tmRelease;
    Transform tmNew;

    UILabel lbCount;


    List<GameObject> listStatus = new List<GameObject>();


    int seq = 0;
    PLab csv;

    static Dictionary<string, int> js;




    public override void Awake()
    {
        base.Awake();

        uiLock      = transform.Find("Lock")                          .gameObject.AddComponent<PUILabLock  >();
        uiPending   = transform.Find("Release/Laboratory (Pending)") .gameObject.AddComponent<PUILabPending>();
        uiFinish    = transform.Find("Release/Laboratory (Finish)")  .gameObject.AddComponent<PUILabFinish >();
        uiFail      = transform.Find("Release/Laboratory (Fail)")    .gameObject.AddComponent<PUILabFail   >();




        tmRelease   = transform.Find("Release");
        tmNew       = transform.Find("Release/New Release");
        lbCount     = transform.Find("Release/Counter/Label (LabItem) Qty").GetComponent<UILabel>();


        uiLock.   cbUnlock          = OnUnlock;
        uiPending.cbGetNow          = OnGetNow;
        uiPending.cbPendingTimeout  = OnPendingTimeOut;
        uiFinish. cbReceive         = OnReceive;
        uiFail.   cbRetry           = OnRetry;



        // FixedUpdate compares each list index with (int)status.type, so these four must stay in
        // the numeric order of PLabStatus.E_TYPE.
        listStatus.Add( uiLock      .gameObject );
        listStatus.Add( uiPending   .gameObject );
        listStatus.Add( uiFinish    .gameObject );
        listStatus.Add( uiFail      .gameObject );
    }

    /// <summary>
    /// Needs the references set in Awake. With no CSV row or no status for seq, it logs an error
    /// and leaves the views uninitialised.
    /// </summary>
    public void Init( int seq )
    {
        this.seq = seq;

        this.csv = GSingletonMono<PCsvManager>.Inst.csvLab.Get(this.seq);
        if( null == this.csv )
        {
            Debug.LogError("PUIPopupLabNode:Init() seq=" + seq + " null == csv" );
            return;
        }


        PLabStatus status = GSingletonMono<PLabManager>.Inst.Get(this.seq);
        if( null == status )
        {
            Debug.LogError("PUIPopupLabNode:Init() seq=" + seq + " null == status" );
            return;
        }

        uiLock.Init( PConfig.LAB_UNLOCK_BERRY );

        
        lbCount.text = string.Format("{0}", this.csv.count );

        switch( Localization.language )
        {
        case "Korean":
            // csv.min is multiplied by 60 before it is passed, so 30 becomes 1800.
            uiPending.Init ( this.csv.desc, this.csv.min * 60, this.csv.clover );
            uiFinish.Init  ( this.csv.desc );
            uiFail.Init    ( this.csv.desc );
            break;
        
        case "Japanese":
            uiPending.Init ( this.csv.descJp, this.csv.min * 60, this.csv.clover );
            uiFinish.Init  ( this.csv.descJp );
            uiFail.Init    ( this.csv.descJp );
            break;
        
        // Any language other than Korean and Japanese uses the English description.
        default:
            uiPending.Init ( this.csv.descEn, this.csv.min * 60, this.csv.clover );
            uiFinish.Init  ( this.csv.descEn );
            uiFail.Init    ( this.csv.descEn );
            break;
        }
    }

    void FixedUpdate()
    {
        PLabStatus status = GSingletonMono<PLabManager>.Inst.Get(this.seq);

        // The Release group appears for every unlocked status. The New marker follows isNew on its
        // own.
        tmRelease.gameObject.SetActive( false == status.isLock() );
        tmNew    .gameObject.SetActive(      status.isNew        );

        for( int i = 0; i < listStatus.Count; ++i )
        {
            if( i == (int)status.type )
            {
                listStatus[i].SetActive(true);
            }
            else
            {
                listStatus[i].SetActive(false);
            }
        }

        if( status.type == PLabStatus.E_TYPE.PENDING )
        {
            // Only a pending slot receives the remaining seconds each tick; the other views get no
            // time updates.
            uiPending.UpdateTime( GSingletonMono<PLabManager>.Inst.GetRemainSeconds( this.seq ));
        }
    }

    void ResetTime()//TEST
    {
        // Resets both the stored timer for this slot and the pending view's own state.
        GSingletonMono<PLabManager>.Inst.ResetTime(this.seq);
        uiPending.Reset();
        return;        
    }

    /// <summary>
    /// In a debug build only, Alpha1 adds one unlock cost in berries and Alpha2 adds 10 clovers,
    /// on every slot at once.
    /// </summary>
    void Update()
    {
        if( !Debug.isDebugBuild )
        {
            return;
        }
        if( Input.GetKeyDown( KeyCode.Alpha1) )
        {
            GSingletonMono<PUserManager>.Inst.Berry += PConfig.LAB_UNLOCK_BERRY;
        }
        else
        if( Input.GetKeyDown( KeyCode.Alpha2) )
        {
            GSingletonMono<PUserManager>.Inst.Clover += 10;
        }
    }


    void OnRetry()
    {
        Debug.Log( "PUIPopupLabNode:OnRetry()" );

        GSingletonMono<PLabManager>.Inst.SetStatus( this.seq, PLabStatus.E_TYPE.PENDING );
    }

    void OnReceive()
    {
        Debug.Log( "PUIPopupLabNode:OnReceive()" );

        // The reward is mailed first, and the slot then goes back to PENDING rather than staying
        // finished.
        RewardToMailBox();

        GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCheckMailBox.gameObject.SetActive(true);

        GSingletonMono<PLabManager>.Inst.SetStatus( this.seq, PLabStatus.E_TYPE.PENDING );
    }

    void RewardToMailBox()
    {
        GSingletonMono<PQuestManager>.Inst.AddCount( "Contents", "Lab", 1 );

        // The mailed item type comes from the row's prefab name and the amount from its count
        // column.
        PItemManager.E_TYPE type = PItemManager.GetTypeByPrefabName( this.csv.prefab );
        GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_LAB, type, this.csv.count );
    }

    void OnUnlock()
    {
        Debug.Log( "PUIPopupLabNode:OnUnlock()" );

        // Example: with one berry less than PConfig.LAB_UNLOCK_BERRY, nothing is deducted and the
        // slot stays locked.
        if( GSingletonMono<PUserManager>.Inst.Berry < PConfig.LAB_UNLOCK_BERRY )
        {
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughBerry.gameObject.SetActive(true);
            return;
        }

        GSingletonMono<PUserManager>.Inst.Berry -= PConfig.LAB_UNLOCK_BERRY;
        GSingletonMono<PLabManager>.Inst.SetStatus( this.seq, PLabStatus.E_TYPE.PENDING );
        GSingletonMono<GGoogleAnalyticsManager>.Inst.Log(string.Empty, "LapRelease", "Contents01", "Contents", PConfig.LAB_UNLOCK_BERRY);
    }

    void OnGetNow()
    {
        Debug.Log( "PUIPopupLabNode:OnGetNow()" );

        // Example: if the row asks for 5 clovers and the player has 4, the not-enough popup opens,
        // nothing is spent and the slot keeps pending.
        if( GSingletonMono<PUserManager>.Inst.Clover < this.csv.clover )
        {
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughClover.gameObject.SetActive(true);
            return;
        }

        GSingletonMono<PUserManager>.Inst.Clover -= this.csv.clover;
        GSingletonMono<PLabManager>.Inst.SetStatus( this.seq, PLabStatus.E_TYPE.FINISH, false );
    }

    void OnPendingTimeOut()
    {        
    }
}
