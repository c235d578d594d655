/*
 * Berry shop popup that credits berries to the user in three ways: a rewarded ad that gives a
 * fixed 3, a store purchase of one of four products, or spending Tapjoy currency. Awake fills the
 * price labels from the billing manager's product data. OnEnable and OnDisable register and remove
 * the popup with the escape manager. Each store buy handler stores its berry count in amount
 * before starting the purchase, and the billing callback later credits that stored amount through
 * cbReward, which also opens the purchase confirmation popup. Closing shows a Tapjoy placement
 * unless the offer wall was opened during this showing.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class PUIPopupStrawberryShop : PUIBase
{
	public UILabel 		lbFree;
	public UILabel 		lbPrice10;
	public UILabel 		lbPrice30;
	public UILabel 		lbPrice70;
	public UILabel 		lbPrice120;
	public GameObject 	goCollider;
	/// <summary>
	/// Holds the berry count of the pending reward and is only reached through the amount property.
	/// </summary>
	private GCryptValue<int> m_cvAmount = null;
	/// <summary>
	/// Set when the offer wall is opened and reset on each enable, so OnClose skips its placement
	/// only for the current showing.
	/// </summary>
	private bool m_IsTapjoyAd = false;
	
	/// <summary>
	/// Both accessors create the backing value on first use, so a read before any write goes
	/// through a fresh GCryptValue instead of a null field.
	/// </summary>
	public int amount
	{
		get
		{
			if (m_cvAmount == null) m_cvAmount = new GCryptValue<int>();
			return m_cvAmount.value;
		}
		
		set
		{
			if (m_cvAmount == null) m_cvAmount = new GCryptValue<int>();
			m_cvAmount.value = value;
		}
	}
	
	public override void Awake()
	{
		base.Awake();
		
		BillingProduct Product = null;
		
		// A label keeps its prefab text when GetProduct finds no product for the id.
		Product = GSingletonMono<GVBBillingManager>.Inst.GetProduct("berry10");
		if (Product != null)
		{
			lbPrice10.text = Product.LocalizedPrice;
		}
		
		Product = GSingletonMono<GVBBillingManager>.Inst.GetProduct("berry30");
		if (Product != null)
		{
			lbPrice30.text = Product.LocalizedPrice;
		}
		
		Product = GSingletonMono<GVBBillingManager>.Inst.GetProduct("berry70");
		if (Product != null)
		{
			lbPrice70.text = Product.LocalizedPrice;
		}
		
		Product = GSingletonMono<GVBBillingManager>.Inst.GetProduct("berry120");
		if (Product != null)
		{
			lbPrice120.text = Product.LocalizedPrice;
		}
		
		// Hidden until a store purchase starts; OnBillingBuyCB hides it again whatever the result.
		goCollider.SetActive(false);
	}

	
	public override void OnEnable()
	{
		base.OnEnable();

		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");
		m_IsTapjoyAd = false;
	}
	
	private void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}
	
	public void OnClose()
	{
		Debug.Log("PUIPopupStrawberryShop:OnClose()");
		this.gameObject.SetActive(false);
		
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "BerryShop", "Close Berryshop", 0);

		if (!m_IsTapjoyAd)
		{
			GSingletonMono<GTapJoyManager>.Inst.ShowPlacement("CloseBerryShop", null);
		}
	}
	
// AD OVER MOVIE
	//광고 보는게 끝났는지 아닌지로 체크 한다.
	
	public void OnFree()
	{
        Debug.Log("PUIPopupStrawberryShop:OnFree()");
		// When there is no network or no rewarded ad is ready, the no-response popup is shown
		// instead of the ad.
		if (Application.internetReachability == NetworkReachability.NotReachable || (false == GSingletonMono<GAdmobManager>.Inst.IsReadyReward()))
        {
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNoResponse.gameObject.SetActive(true);
            return;
        }

		GSingletonMono<GAdmobManager>.Inst.ShowRewardAd(OnAdsCompleteCB);
	}

	private void OnAdsCompleteCB(bool error, int nRewardQty)
	{
		// The reward is fixed at 3 berries and nRewardQty is not used; on error nothing is
		// credited.
		if (!error)
		{
			// OK !
			amount = 3;
			cbReward(amount);
			GSingletonMono<GGoogleAnalyticsManager>.Inst.Log("Contents", "BerryShop", "Get FreeBerry", 3);
		}
	}


	public void OnBuy10()
	{
		Debug.Log("PUIPopupStrawberryShop:OnBuy10()");
		goCollider.SetActive(true);
		
		// amount must be set before Buy, because OnBillingBuyCB credits whatever amount holds when
		// the store answers.
		amount = 10;
		GSingletonMono<GVBBillingManager>.Inst.Buy("berry10", OnBillingBuyCB);
	}
	
	public void OnBuy30()
	{
		Debug.Log("PUIPopupStrawberryShop:OnBuy30()");
		goCollider.SetActive(true);
		
		amount = 30;
		GSingletonMono<GVBBillingManager>.Inst.Buy("berry30", OnBillingBuyCB);
	}
	
	public void OnBuy70()
	{
		Debug.Log("PUIPopupStrawberryShop:OnBuy70()");
		goCollider.SetActive(true);
		
		amount = 70;
		GSingletonMono<GVBBillingManager>.Inst.Buy("berry70", OnBillingBuyCB);
	}
	
	public void OnBuy120()
	{
		Debug.Log("PUIPopupStrawberryShop:OnBuy120()");
		goCollider.SetActive(true);
		
		amount = 120;
		GSingletonMono<GVBBillingManager>.Inst.Buy("berry120", OnBillingBuyCB);
	}
	
	
// Taptap MyCurrency - tTap
	
	public void OnTapjoyBuy10()
	{
        Debug.Log("PUIPopupStrawberryShop:OnTapjoyBuy10()");
		// Here 10 berries cost 260 currency, e.g. a balance of 300 passes the check and drops to
		// 40 before the berries are credited.
		if (GSingletonMono<GTapJoyManager>.Inst.currencyBalance < 260)
        {
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughTCoin.gameObject.SetActive(true);
            return;
        }
		
		// The cached balance is lowered locally as well as sent through SpendCurrency, and the
		// berries are credited right after the spend call.
		GSingletonMono<GTapJoyManager>.Inst.currencyBalance -= 260;
		GSingletonMono<GTapJoyManager>.Inst.SpendCurrency(260);
		
		amount = 10;
		
		cbReward(amount);		
	}
	
	public void OnTapjoyBuy30()
	{
		Debug.Log("PUIPopupStrawberryShop:OnTapjoyBuy30()");
		if (GSingletonMono<GTapJoyManager>.Inst.currencyBalance < 770)
        {
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughTCoin.gameObject.SetActive(true);
            return;
        }
			
		GSingletonMono<GTapJoyManager>.Inst.currencyBalance -= 770;
		GSingletonMono<GTapJoyManager>.Inst.SpendCurrency(770);
		
		amount = 30;
		cbReward(amount);	
	}
	
	public void OnTapjoyBuy70()
	{
		Debug.Log("PUIPopupStrawberryShop:OnTapjoyBuy70()");
		if (GSingletonMono<GTapJoyManager>.Inst.currencyBalance < 1600)
        {
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughTCoin.gameObject.SetActive(true);
            return;
        }
		
		GSingletonMono<GTapJoyManager>.Inst.currencyBalance -= 1600;
		GSingletonMono<GTapJoyManager>.Inst.SpendCurrency(1600);
		
		amount = 70;
		cbReward(amount);	
	}
	
	public void OnTapjoyBuy120()
	{
		Debug.Log("PUIPopupStrawberryShop:OnTapjoyBuy120()");
		if (GSingletonMono<GTapJoyManager>.Inst.currencyBalance < 2500)
        {
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughTCoin.gameObject.SetActive(true);
            return;
        }
		
		GSingletonMono<GTapJoyManager>.Inst.currencyBalance -= 2500;
		GSingletonMono<GTapJoyManager>.Inst.SpendCurrency(2500);
		
		amount = 120;
		cbReward(amount);	
	}
	
	public void OnClickTapjoyAd()
	{
		m_IsTapjoyAd = true;
		GSingletonMono<GTapJoyManager>.Inst.ShowPlacement("OfferWall", null);
	}
	
	
	/// <summary>
	/// Adds count to the user's berries and opens the shared purchase confirmation popup; every
	/// reward path in this class ends here.
	/// </summary>
	public void cbReward(int count)
	{
		GSingletonMono<PUserManager>.Inst.Berry += count;
		GSingletonMono<PWorldMapUIManager>.Inst.uiPopupConfirmItemPurchase.gameObject.SetActive(true);
	}
	
	private void OnBillingBuyCB(GVBBillingManager.E_BILLING_RESULT eResult, BillingTransaction billing)
	{
		// Only a Success result credits berries, using the amount set by the OnBuy handler that
		// started this purchase.
		if (eResult == GVBBillingManager.E_BILLING_RESULT.Success)
		{
			cbReward(amount);
			
			BillingProduct Product = GSingletonMono<GVBBillingManager>.Inst.GetProduct(billing.ProductIdentifier);
			if (Product != null)
			{
				// Logs the transaction with the product price and one tenth of it, e.g. a price of
				// 1.99 logs 1.99 and 0.199, in the product's currency code.
				GSingletonMono<GGoogleAnalyticsManager>.Inst.Log(
					billing.TransactionIdentifier, "BerryShop", (double)Product.Price, Product.Price*0.1, 0, Product.CurrencyCode);
			}
        }

        goCollider.SetActive(false);
	}
}
