/*
 * Confirmation popup whose message comes from Init, which fills a localized format with a
 * description. Yes runs cbYes if it is set and then hides the popup; no or escape only hides it.
 */
using System;
using UnityEngine;


public class PUIPopupLabCloverConfirm : PUIBase
{
    public UILabel lbMsg;

    public System.Action cbYes;


    public void Init( string desc )
    {        
        lbMsg.text = string.Format( Localization.Get("PopLab_needclover"), desc );

    }

    public override void OnEnable()
    {
        base.OnEnable();
        GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnNo");
    }
    void OnDisable()
    {
        GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
    }

    public void OnYes()
    {
        Debug.Log("PUIPopupLabCloverConfirm:OnYes()");
        if( null != cbYes )
        {
            // The callback runs before the popup is hidden.
            cbYes();
        }

        this.gameObject.SetActive(false);
    }

    public void OnNo()
    {
        Debug.Log("PUIPopupLabCloverConfirm:OnNo()");
        this.gameObject.SetActive(false);
    }
}
