/*
 * Runs a one-time "first purchase" booster shop panel. Awake hides the "Purchase All" child, shows
 * the goods grid, and calls Init. Init registers six offers, fills each slot's quantity and berry
 * labels, wires each buy button to OnBooster, and hides offers that PShopManager has already
 * recorded as bought. OnBooster spends berries, grants the items, records the purchase, then hides
 * the slot and re-lays out the grid. CheckPurchaseAll swaps the grid for the "Purchase All" panel
 * once every offer is bought.
 */
using UnityEngine;
using System.Collections.Generic;

public class PUIShopFirst : PUIBase
{
    Transform tmCloseItemAll;
    Transform tmGrid;

    /// <summary>
    /// Each entry's position in this list becomes its seq. That index is the key PShopManager uses
    /// in isAlreadyBuyFirst and BuyFirst.
    /// </summary>
    List<PBoosterItem> listBooster = new List<PBoosterItem>();
    public UIGrid grid;

    #region MONOBEHAVIOUR_METHOD

    public override void Awake()
    {
        base.Awake();

        tmCloseItemAll = transform.Find("Purchase All");
        tmCloseItemAll.gameObject.SetActive(false);

        tmGrid = transform.Find("First Purchase Goods");
        tmGrid.gameObject.SetActive(true);

        // Init has to run after both transforms above are found, because CheckPurchaseAll at its
        // end toggles them.
        Init();
    }

    #endregion MONOBEHAVIOUR_METHOD

    

    private void Init()
    {
        listBooster.Add(new PBoosterItem("Booster-0", "911헬기", PItemManager.E_TYPE.PetDelete,   1, 2));
        listBooster.Add(new PBoosterItem("Booster-1", "자리교체",PItemManager.E_TYPE.ChangePos,   1, 2));
        listBooster.Add(new PBoosterItem("Booster-2", "이동물약", PItemManager.E_TYPE.MoveInc,     1, 1));
        listBooster.Add(new PBoosterItem("Booster-3", "십자로켓", PItemManager.E_TYPE.Cross,       1, 4));
        listBooster.Add(new PBoosterItem("Booster-4", "폭탄", PItemManager.E_TYPE.Bomb,             1, 4));
        listBooster.Add(new PBoosterItem("Booster-5", "유니콘", PItemManager.E_TYPE.Unicorn,        1, 6));

        for (int i = 0; i < listBooster.Count; i++)
        {
            PBoosterItem itm = listBooster[i];
            // seq comes from list position, so reordering the Add calls above changes which stored
            // first-buy record each offer reads.
            itm.seq = i;
            SetBoosterInfo(itm.prefabName, itm.count, itm.berry);
            SetClickTrigger(itm);

           // Visibility depends only on PShopManager's stored state, so an offer that has been
           // bought stays hidden whenever this panel is created again.
           bool isShow = !GSingletonMono<PShopManager>.Inst.isAlreadyBuyFirst(i);
           SetVisible(itm.prefabName, isShow);
        }

        CheckPurchaseAll();
    }

    private void SetBoosterInfo(string prefabName, int count, int berry)
    {
        // Each lookup needs a child with this prefabName under the grid path.
        UILabel t = transform.FindChild(string.Format("First Purchase Goods/Scroll View/Grid/{0}/Slot/Label (Booter Qty)",prefabName))
                            .GetComponent<UILabel>();
        t.text = count.ToString();

        UILabel b = transform.FindChild(string.Format("First Purchase Goods/Scroll View/Grid/{0}/Button (Add Booster)/Label (Need Berry)",prefabName))
                            .GetComponent<UILabel>();
        b.text = berry.ToString();
    }

    private void SetClickTrigger(PBoosterItem item)
    {
        UIEventTrigger t = transform.FindChild(string.Format("First Purchase Goods/Scroll View/Grid/{0}/Button (Add Booster)", item.prefabName))
                            .GetComponent<UIEventTrigger>();
        // The handler is bound by the method name "OnBooster" as a string, so renaming that method
        // silently breaks every buy button.
        GSingletonMono<PWorldMapUIManager>.Inst.SetClickEvent(t, new EventDelegate(this, "OnBooster"), item);
    }

    private void SetVisible(string prefabName, bool isShow)
    {
        GameObject p = transform.FindChild(string.Format("First Purchase Goods/Scroll View/Grid/{0}", prefabName))
                            .gameObject;
        p.SetActive(isShow);
    }

    public void OnBooster(PBoosterItem item)
    {
        Debug.Log("PUIShopFirst:OnBooster() item=" + item);

        // The comparison is strictly less-than, so an exact balance is enough: with 4 berries the
        // 4-berry Bomb offer goes through and leaves 0.
        if (GSingletonMono<PUserManager>.Inst.Berry < item.berry)
        {
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughBerry.gameObject.SetActive(true);
            return;
        }

        GSingletonMono<PUserManager>.Inst.Berry -= item.berry;
        GSingletonMono<PItemManager>.Inst.Add(item.type, item.count);


        // popup item and show them 
        GSingletonMono<PWorldMapUIManager>.Inst.uiPopupConfirmItemPurchase.gameObject.SetActive(true);

		// send to gaTracker firstpurchase
		PBooster booster = GSingletonMono<PCsvManager>.Inst.csvBooster.Get(item.type);
		if (booster != null)
		{
			GSingletonMono<GGoogleAnalyticsManager>.Inst.Log(string.Empty
															, booster.name
															, "FirstBooster" + ((int)item.type + 1).ToString("D1")
															, "Booster"
															, item.berry
															, item.count);
		}
		
		// The purchase is recorded before the CheckPurchaseAll call below, so that check already
		// counts this offer as bought.
		GSingletonMono<PShopManager>.Inst.BuyFirst(item.seq);
        SetVisible(item.prefabName, false);

        var goGrid = GameObject.Find("First Purchase Goods/Scroll View/Grid");       
        // repositionNow makes UIGrid re-lay out the remaining active slots, which closes the gap
        // left by the slot just hidden.
        goGrid.GetComponent<UIGrid>().repositionNow = true;

        CheckPurchaseAll();
    }

    /// <summary>
    /// Returns at the first unbought index. Only when every index in listBooster is bought does the
    /// grid give way to the "Purchase All" panel.
    /// </summary>
    private void CheckPurchaseAll()
    {
        // check all buy clear!
        for (int i = 0; i < listBooster.Count; i++)
        {
            if (!GSingletonMono<PShopManager>.Inst.isAlreadyBuyFirst(i))
            {
                return;
            }
        }
        tmCloseItemAll.gameObject.SetActive(true);
        tmGrid.gameObject.SetActive(false);
    }
}
