/*
 * Shows the Tapjoy currency balance in a bold, group-separated label, refreshing it only on
 * change, and opens the OfferWall placement on click.
 */
using UnityEngine;

public class PHudTCoin : PUIBase
{
	public UILabel lbCount;

	private int cacheCount = -1;

	void FixedUpdate()
	{
		int currencyBalance = GSingletonMono<GTapJoyManager>.Inst.currencyBalance;
		if (this.cacheCount == currencyBalance) {
			return;
		}
		this.cacheCount = currencyBalance;

		lbCount.text = "[b]" + currencyBalance.ToString ("n0") + "[/b]";
	}

	public void OnClickTapjoyAd()
	{
		GSingletonMono<GTapJoyManager>.Inst.ShowPlacement ("OfferWall");
	}
}
