/*
 * Redeems a typed coupon code through GIgawManager and turns the result into mailbox rewards.
 * OnClickOK sends the input label's text together with OnIGAWorksCouponCB. The callback hides this
 * popup, then either shows the wrong-coupon popup with the returned message, or mails a reward
 * bundle chosen by the returned quantity and opens the check-mailbox popup. Escape handling is
 * pushed on enable and popped on disable.
 */
using UnityEngine;


public class PUIPopupInputHungryCoupon : PUIBase
{
    public UIInput uiInput;


    public override void OnEnable()
    {
        base.OnEnable();
        GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClickClose");
    }
    void OnDisable()
    {
        GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
    }

    public void OnClickClose()
    {
        this.gameObject.SetActive(false);
    }
    
    public void OnClickOK()
    {
        // The label text is sent as it is, with no local check for empty input. The outcome is
        // reported through OnIGAWorksCouponCB.
        GSingletonMono<GIgawManager>.Inst.CheckCoupon(OnIGAWorksCouponCB, uiInput.label.text);
    }


    public void OnIGAWorksCouponCB( bool error, string msg, int itemKey, string itemName, long quantity )
    {
        if( error )
        {
            // The message returned by the check is shown unchanged in the wrong-coupon popup.
            this.gameObject.SetActive(false);
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupWrongCouponNumber.uiLableMsg.text = msg;
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupWrongCouponNumber.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
            // itemKey and itemName are only logged; the reward is picked from quantity alone.
            Debug.LogFormat("itemKey={0} itemName={1} quantity={2}", itemKey, itemName, quantity );

            // Quantity acts as a bundle code rather than an item amount. For example, 180 mails 5
            // hearts and 10 berries, each added as its own mailbox entry of type E_HUNGRY_COUPON.
            switch( quantity )
            {
            case 1:
                {
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Heart, 10 );

                }
                break;
            
            case 180:
                {
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Heart, 5 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Berry, 10 );

                }
                break;
            
            case 246:
                {

                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.PetDelete, 2 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.ChangePos, 2 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.MoveInc, 2 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Cross, 2 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Bomb, 2 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Unicorn, 2 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Clover, 20 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Heart, 3 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Berry, 35 );

                }
                break;
            
            case 265:
                {
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Cross, 2 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Bomb, 2 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Unicorn, 2 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Clover, 10 );
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Heart, 3 );

                }
                break;
            
            case 510:
                {
                    GSingletonMono<PMailBoxManager>.Inst.Add( PMailBoxManager.E_TYPE.E_HUNGRY_COUPON, PItemManager.E_TYPE.Berry, 170 );

                }
                break;
            
            // Any other quantity mails nothing, yet the check-mailbox popup below still opens.
            default:
                break;
            
            }

            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupCheckMailBox.gameObject.SetActive(true);
        }
    }

}
