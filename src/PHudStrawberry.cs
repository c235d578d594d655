/*
 * Mirrors the user's berry count into a bold, group-separated label and opens the strawberry shop
 * popup from its shop button.
 */
using UnityEngine;

public class PHudStrawberry : PUIBase
{
	public UILabel lbCount;
	
	private int cacheCount = -1;
	
	void FixedUpdate()
	{
		int newCount = GSingletonMono<PUserManager>.Inst.Berry;
		if (this.cacheCount == newCount) {
			return;
		}
		this.cacheCount = newCount;
		
		SetCount( newCount );
	}

	/// <summary>
	/// Public, so the label can also be set directly; the next change in Berry overwrites it.
	/// </summary>
	public void SetCount(int count)
	{
		lbCount.text = string.Format ("[b]{0}[/b]", count.ToString("n0"));
	}
	
	public void OnShop()
	{
		Debug.Log ("PHudStrawberry:OnShop()");
		
		GSingletonMono<PWorldMapUIManager>.Inst.uiPoupStrawberryShop.gameObject.SetActive(true );
	}
}
