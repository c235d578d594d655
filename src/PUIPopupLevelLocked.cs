/*
 * Shows a popup for a locked stage and lets the player unlock it either by having enough flowers
 * or by paying ten berries. Init must be called with the lock number before the popup appears,
 * because SetFlower derives the flower requirement from it and chooses which flower button is
 * visible. Both unlock paths end in OpenStage, which counts a quest, hides the popup and advances
 * the world map stage. While enabled, the popup is registered with the escape manager so back runs
 * OnClose.
 */
using UnityEngine;

public class PUIPopupLevelLocked : PUIBase
{
	public UILabel lbFlower;
	public UILabel lbNeedFlower;
	int m_nLockNumber;
	bool m_IsFlowerUnlock;

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push(this.gameObject, "OnClose");
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop(this.gameObject);
	}

	public void Init(int nLockNumber)
	{
		m_nLockNumber = nLockNumber;
		SetFlower();
		gameObject.SetActive(true);
	}

	void SetFlower()
	{
		int curFlower = GSingletonMono<PWorldMapManager>.Inst.Flower;
		// The requirement is 16 flowers per lock number; for example, lock number 3 needs 48.
		int needFlower = m_nLockNumber * 16;
		lbFlower.text = string.Format("{0}/{1}", curFlower, needFlower);
		lbNeedFlower.text = needFlower.ToString();

		// The result is kept so OnReleaseByFlower can check it later without recomputing.
		m_IsFlowerUnlock = curFlower >= needFlower ? true : false;
		if (m_IsFlowerUnlock == true)
		{
			// The disabled and enabled flower buttons are swapped by path. Transform.Find returns
			// null for a missing path, which throws here.
			transform.Find("Animation/Button (Release by Flower)_Disable").gameObject.SetActive(false);
			transform.Find("Animation/Button (Release by Flower)").gameObject.SetActive(true);
		}
		else
		{
			transform.Find("Animation/Button (Release by Flower)_Disable").gameObject.SetActive(true);
			transform.Find("Animation/Button (Release by Flower)").gameObject.SetActive(false);
		}
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	public void OnReleaseByFlower()
	{
		Debug.Log("PUIPopupLevelLocked:OnReleaseByFlower()");
		// Only the stored flag is checked, and no flowers are spent on this path.
		if (m_IsFlowerUnlock == true)
		{
			OpenStage();
		}
	}

	public void OnReleaseByBerry()
	{
		Debug.Log("PUIPopupLevelLocked:OnReleaseByBerry()");

		// Unlocking costs 10 berries. With fewer, the not-enough-berry popup opens and nothing is
		// spent.
		if (GSingletonMono<PUserManager>.Inst.Berry < 10)      // 베리가 부족
		{
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughBerry.gameObject.SetActive(true);
			return;
		}

		// 과일 잠금해제
		GSingletonMono<PUserManager>.Inst.Berry -= 10;
		OpenStage();

		// (2015.7.23) 애널리틱스 추가
		string strItemSKU = string.Empty;
		string strCategory = "Contents03";
		string strItemName = "Release Level";
		double d_ItemPrice = 10;      // 베리 가격
		long n_ItemCount = 1;
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log(strItemSKU, strItemName, strCategory, "Contents", d_ItemPrice, n_ItemCount);
	}

	void OpenStage()
	{
		GSingletonMono<PQuestManager>.Inst.AddCount("Level", "Lock");
		this.gameObject.SetActive(false);
		// The stage index is advanced before Init, so the map is rebuilt with the next stage.
		++GSingletonMono<PWorldMapManager>.Inst.nowStageIndex;
		GSingletonMono<PWorldMapManager>.Inst.Init();
	}
}
