/*
 * Lab popup that, on Awake, attaches a node component to each of nine grid children and gives each
 * its slot number. It logs an analytics event when closed.
 */
using UnityEngine;

public class PUIPopupLab : PUIBase
{
    public override void Awake()
    {
        base.Awake();

        const int max = 9;
        for( int i = 1; i <= max; ++i )
        {
            // Children LabItem-1 to LabItem-9 map to slots 0 to 8; a missing child makes Awake
            // throw.
            var node = transform.Find("Animation/Panel (List)/Grid/LabItem-" + i).gameObject.AddComponent<PUIPopupLabNode>();
            node.Init( i-1 );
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
        Debug.Log("PUIPopupLab:OnClose()");
        this.gameObject.SetActive(false);
        GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "Contents", "Lab", "Close lab" );
    }
}
