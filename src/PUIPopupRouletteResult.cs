/*
 * Shows a roulette outcome: Init toggles between the won-item and empty views, creates an item
 * icon for the given type, and sets the message only on success. OnClose hides the popup and
 * returns that icon to the pool.
 */
using UnityEngine;

/*
 * PUIPopupRouletteResult.prefab
 */
public class PUIPopupRouletteResult : PUIBase
{
	public UILabel lbMsg;       // 획득
	public GameObject goGetItem;// 얻은 아이템 표시
	public GameObject goEmptyItem;	// 꽝
	public Transform tmIcon;

	GameObject goIcon;

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void Init(bool isSuccess, PItemManager.E_TYPE type, string itemName, int count)
	{
		goGetItem.SetActive(isSuccess);
		goEmptyItem.SetActive(!isSuccess);

		// The icon is created even on failure, and OnClose releases it either way.
		this.goIcon = PItemManager.MakeBoosterIcon(type, this.tmIcon);
		if (isSuccess)
		{
			this.lbMsg.text = string.Format(Localization.Get("PopRoulette_result"), itemName, count);
			// On failure, lbMsg is left with whatever text it had before.
			return;
		}
	}

	public void OnClose()
	{
		Debug.Log("PUIPopupRouletteResult:OnClose()");
		this.gameObject.SetActive(false);
		if (null != goIcon)
		{
			GSingletonMono<GPoolManager>.Inst.Delete(goIcon);
			goIcon = null;
		}
	}
}
