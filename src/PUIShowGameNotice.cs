/*
 * Notice popup that registers OnClose with the escape manager while enabled, hides itself on
 * close, and opens the app's store page through appReview.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class PUIShowGameNotice : PUIBase
{
    public void OnClose()
	{
		Debug.Log("PUIShowGameNotice:OnClose()");
		this.gameObject.SetActive(false);
	}
	
	private void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");
		Debug.Log("PUIShowGameNotice:OnEnable()");

	}
	
	
	public void appReview()
	{
		NPBinding.Utility.OpenStoreLink(NPSettings.Application.StoreIdentifier);		
	}
}
