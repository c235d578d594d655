/*
 * Status popup for cloud save and load. The type property picks the localized message, and the
 * state property shows exactly one of the proceed, fail or success panels. Both setters act only
 * when the value changes, and both fields start at Total, so the first assignment always applies.
 * OK after a successful load rebuilds the world map; retry hides the popup and reruns the matching
 * action on the app-option popup.
 */
using UnityEngine;

public class PUIPopupCloudService : PUIBase {
	public enum E_TYPE {
		Load,
		Save,
		Total
	}
	public enum E_STATE {
		Proceed,
		Fail,
		Success,
		Total
	}
	public UILabel uiLabelMsg;
	public GameObject goProceed;
	public GameObject goCloudFail;
	public GameObject goCloudSuccess;
		
	E_TYPE m_eType = E_TYPE.Total;
	E_STATE m_eState = E_STATE.Total;
	
	//-------------------------------------------------------------------------
	public E_TYPE type {
		get { return m_eType; }
		set {
			if (m_eType != value) {
				m_eType = value;

				switch (m_eType) {
					case E_TYPE.Load:			uiLabelMsg.text = Localization.Get("Cloud_load"); break;
					case E_TYPE.Save:			uiLabelMsg.text = Localization.Get("Cloud_save"); break;
				}
			}
		}
	}
	//-------------------------------------------------------------------------
	public E_STATE state {
		set {
			if (m_eState != value) {
				m_eState = value;

				// Total matches no case, so assigning it leaves the panels as they were.
				switch(m_eState) {
					case E_STATE.Proceed:
						goProceed.SetActive(true);
						goCloudFail.SetActive(false);
						goCloudSuccess.SetActive(false);
						break;
					case E_STATE.Fail:
						goProceed.SetActive(false);
						goCloudFail.SetActive(true);
						goCloudSuccess.SetActive(false);
						break;
					case E_STATE.Success:
						goProceed.SetActive(false);
						goCloudFail.SetActive(false);
						goCloudSuccess.SetActive(true);
						break;
				}
			}
		}
	}
	//-------------------------------------------------------------------------
	/// <summary>
	/// On click OK
	/// </summary>
	public void OnClickOK() {
		gameObject.SetActive(false);

		// Only a successful load gets here; saves and failures just close the popup.
		if (m_eState == E_STATE.Success && m_eType == E_TYPE.Load) {
			// 월드 맵을 초기화 해 준다.
			GSingletonMono<PWorldMapManager>.Inst.Reset();
			GSingletonMono<PWorldMapManager>.Inst.Init();
		}
	}
	//-------------------------------------------------------------------------
	/// <summary>
	/// On click retry
	/// </summary>
	public void OnClickRetry() {
		gameObject.SetActive(false);

		// Retry goes through LoadCloud or SaveCloud, which start a login first if the game service
		// is not authenticated.
		switch (m_eType) {
			case E_TYPE.Load: GSingletonMono<PWorldMapUIManager>.Inst.uiPopupAppOption.LoadCloud(); break;
			case E_TYPE.Save: GSingletonMono<PWorldMapUIManager>.Inst.uiPopupAppOption.SaveCloud(); break;
		}
	}
}
