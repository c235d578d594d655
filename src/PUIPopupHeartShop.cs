/*
 * Runs the heart shop popup: it shows the heart recharge time, sells 8 hearts for 50 berries, and
 * gives one heart for a completed rewarded ad. Escape handling is registered while the popup is
 * enabled and removed when it is disabled. When inGameContinue is set, closing reopens the
 * level-fail popup and buying restarts the current level, and in both cases the flag is then
 * cleared. A callback given to Init is passed on to the free-heart confirmation popup after a
 * successful ad.
 */
using UnityEngine;

public class PUIPopupHeartShop : PUIBase
{
    public UILabel lbChargeTime;

    /// <summary>
    /// Holds the last time string written to the label, so UpdateTime reformats the label only when
    /// PUserManager reports a different string. It starts as null, so the first non-null string
    /// always fills the label.
    /// </summary>
    private string cacheTime;

    public System.Action cbAfterAd;

    public bool inGameContinue
    {
        get;
        set;
    }

    public void Init(System.Action cb = null)
    {
        cbAfterAd = cb;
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


    void FixedUpdate()
    {
        UpdateTime();
    }

    void UpdateTime()
    {
        string newTime = GSingletonMono<PUserManager>.Inst.HeartExpiredTime;
        if( cacheTime == newTime )
        {
            return;
        }

        cacheTime = newTime;
        lbChargeTime.text = string.Format( Localization.Get("HS_charging"), newTime );
    }

    public void OnClose()
    {
        Debug.Log("PUIPopupHeartShop:OnClose()");
        this.gameObject.SetActive(false);

        if( inGameContinue == true)//switch level lose popup to PUIPopupHeartShop
        {
            GSingletonMono<PUIManager>.Inst.uiPopupLevelFail.Show();
            inGameContinue = false;
        }
        GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Contents", "HeartShop", "Close HeartShop" );
    }

    public void OnBuy()
    {
        Debug.Log("PUIPopupHeartShop:OnBuy()");
        this.gameObject.SetActive(false);

        // Example: with 40 berries nothing is spent and no hearts are added. The not-enough popup
        // opens and OnClose runs, which also reopens the level-fail popup when continuing in game.
        if( 50 > GSingletonMono<PUserManager>.Inst.Berry )
        {
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughBerry.gameObject.SetActive(true);
            OnClose();
            return;
        }
        
        GSingletonMono<PUserManager>.Inst.Berry -= 50;
        GSingletonMono<PUserManager>.Inst.Heart += 8;
        GSingletonMono<GGoogleAnalyticsManager>.Inst.Log(string.Empty, "Add 8 Heart", "Contents04", "Contents", 8d);
        GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Contents", "HeartShop", "Buy Heart", 3 );

        if( inGameContinue == true)//switch level lose popup to PUIPopupHeartShop
        {
            // Example: 0 hearts become 8 after the purchase, then 7, as one is spent on restarting
            // the level.
            --GSingletonMono<PUserManager>.Inst.Heart;//buy il then continue, so ignore last failed --
            GSingletonMono<PPlayManager>.Inst.Reset();
            inGameContinue = false;
        }
    }

    public void OnAd()
    {
        // When offline, or when no rewarded ad is ready, nothing plays and the no-response popup
        // opens while the shop stays visible.
        if( Application.internetReachability == NetworkReachability.NotReachable ||
            false == GSingletonMono<GAdmobManager>.Inst.IsReadyReward() )
        {
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNoResponse.gameObject.SetActive(true);
            
            return;
        }

        GSingletonMono<GAdmobManager>.Inst.ShowRewardAd( OnAdsCompleteCB );        
    }

    private void OnAdsCompleteCB( bool error, int nRewardQty )
    {
        // On error no heart is given and nothing else changes here.
        if( false == error )
        {
            GSingletonMono<PUserManager>.Inst.Heart++;
            this.gameObject.SetActive(false);
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupConfirmGetFreeHeart.gameObject.SetActive(true);
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupConfirmGetFreeHeart.Init( cbAfterAd );
            GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Contents", "HeartShop", "Free heart x1", 1 );
        }
    }
}
