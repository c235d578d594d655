/*
 * Booster shop panel that builds a fixed list of six boosters in Awake. It writes each booster's
 * quantity and berry cost into labels found by hierarchy path under the scroll grid, and binds
 * each add button to OnBooster with that booster's item. OnBooster trades berries for the booster
 * through the user and item managers, logs the sale using the booster's CSV data, and opens the
 * purchase confirmation popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class PUIShopBooster : PUIBase
{
    List<PBoosterItem> listBooster = new List<PBoosterItem>();

    #region MONOBEHAVIOUR_METHOD

    public override void Awake()
    {
        base.Awake();
        Init();
    }

    #endregion MONOBEHAVIOUR_METHOD

    private void Init()
    {
        // Each entry pairs a Grid child name with an item type, a quantity of 1 and a berry cost;
        // the name must match a child under Scroll View/Grid.
        listBooster.Add(new PBoosterItem("Booster-0", "911헬기", PItemManager.E_TYPE.PetDelete, 1, 5));
        listBooster.Add(new PBoosterItem("Booster-1", "자리교체", PItemManager.E_TYPE.ChangePos, 1, 5));
        listBooster.Add(new PBoosterItem("Booster-2", "이동물약", PItemManager.E_TYPE.MoveInc, 1, 3));
        listBooster.Add(new PBoosterItem("Booster-3", "십자로켓", PItemManager.E_TYPE.Cross, 1, 8));
        listBooster.Add(new PBoosterItem("Booster-4", "폭탄", PItemManager.E_TYPE.Bomb, 1, 8));
        listBooster.Add(new PBoosterItem("Booster-5", "유니콘", PItemManager.E_TYPE.Unicorn, 1, 12));

        for (int i = 0; i < listBooster.Count; i++)
        {
            PBoosterItem itm = listBooster[i];
            SetBoosterInfo(itm.prefabName, itm.count, itm.berry);
            SetClickTrigger(itm);
        }
    }

    private void SetBoosterInfo(string prefabName, int count, int berry)
    {
        // FindChild returns null when the path is missing, which makes GetComponent throw, so the
        // prefab must contain these exact child names.
        UILabel t = transform.FindChild(string.Format("Scroll View/Grid/{0}/Slot/Label (Booter Qty)", prefabName)).GetComponent<UILabel>();
        t.text = count.ToString();

        UILabel b = transform.FindChild(string.Format("Scroll View/Grid/{0}/Button (Add Booster)/Label (Need Berry)", prefabName)).GetComponent<UILabel>();
        b.text = berry.ToString();
    }

    private void SetClickTrigger(PBoosterItem item)
    {
        UIEventTrigger t = transform.FindChild(string.Format("Scroll View/Grid/{0}/Button (Add Booster)", item.prefabName)).GetComponent<UIEventTrigger>();
        // OnBooster is bound by name with item as its argument, so each button buys its own entry.
        GSingletonMono<PWorldMapUIManager>.Inst.SetClickEvent(t, new EventDelegate(this, "OnBooster"), item);
    }

    public void OnBooster(PBoosterItem item)
    {
        Debug.Log("PUIPopupItemShop:OnBooster() item=" + item);

        // With fewer berries than the cost, nothing is spent and the not-enough-berry popup is
        // shown.
        if (GSingletonMono<PUserManager>.Inst.Berry < item.berry)
        {
            GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughBerry.gameObject.SetActive(true);
            return;
        }

        GSingletonMono<PUserManager>.Inst.Berry -= item.berry;
        GSingletonMono<PItemManager>.Inst.Add(item.type, item.count);
        
        PBooster booster = GSingletonMono<PCsvManager>.Inst.csvBooster.Get(item.type);
        if (booster != null)
        {
			// The label is Booster followed by the type's integer value plus one, e.g. a type
			// value of 2 gives Booster3; D1 adds no padding to a single digit.
			GSingletonMono<GGoogleAnalyticsManager>.Inst.Log(string.Empty
                                            , booster.name
											, "Booster" + ((int)item.type + 1).ToString("D1")
                                            , "Booster"
                                            , booster.price
                                            , booster.count);
        }

        GSingletonMono<PWorldMapUIManager>.Inst.uiPopupConfirmItemPurchase.gameObject.SetActive(true);
    }
}
