/*
 * Yes/no popup for a lab unlock. Yes runs cbYes when it is set and then hides the popup, while no
 * and escape handling only hide it.
 */
using UnityEngine;

public class PUIPopupLabUnlockConfirm : PUIBase
{
    public System.Action cbYes;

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
        Debug.Log("PUIPopupLabUnlockConfirm:OnYes()");
        if( null != cbYes )
        {
            cbYes();
        }

        this.gameObject.SetActive(false);
    }

    public void OnNo()
    {
        Debug.Log("PUIPopupLabUnlockConfirm:OnNo()");
        this.gameObject.SetActive(false);
    }
}
