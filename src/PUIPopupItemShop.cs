/*
 * Item shop popup that closes through OnClose or through escape handling. When the debug flag is
 * set, Awake adds 100 berries, clovers and hearts once. After that, key 1 adds another 100 of each
 * and key 2 sets all three to zero.
 */
using UnityEngine;

public class PUIPopupItemShop : PUIBase
{
    public bool debug;


    public override void Awake()
    {
        base.Awake();

        if( debug )
        {
            GSingletonMono<PUserManager>.Inst.Berry  += 100;
            GSingletonMono<PUserManager>.Inst.Clover += 100;
            GSingletonMono<PUserManager>.Inst.Heart  += 100;
        }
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
        Debug.Log("PUIPopupItemShop:OnClose()");
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        // With debug off, no key input is read at all.
        if( false == debug )
        {
            return;
        }

        if( Input.GetKeyDown(KeyCode.Alpha1) )
        {
            GSingletonMono<PUserManager>.Inst.Berry  += 100;
            GSingletonMono<PUserManager>.Inst.Clover += 100;
            GSingletonMono<PUserManager>.Inst.Heart  += 100;
        }
        else 
        if( Input.GetKeyDown(KeyCode.Alpha2) )
        {
            GSingletonMono<PUserManager>.Inst.Berry = 0;
            GSingletonMono<PUserManager>.Inst.Clover = 0;
            GSingletonMono<PUserManager>.Inst.Heart = 0;
        }
    }
}
