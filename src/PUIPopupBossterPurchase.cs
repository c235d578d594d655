/*
 * Shows a purchase popup for one booster type. Setting type loads that booster's row from the CSV
 * table, fills the quantity, localized description and price labels, and swaps the icon for a new
 * instance of the booster's prefab under tmParent. OnClickBuy charges and grants from the row
 * loaded by that setter, so type must be set before the buy button is pressed. While the popup is
 * active it sits on the escape stack, and the back key closes it.
 */
using UnityEngine;

public class PUIPopupBossterPurchase : PUIBase
{
	public UILabel uiLabelQty;
	public UILabel uiLabelDesc;
	public UILabel uiLabelPrice;
	public Transform tmParent;
	public PUIItemSlot uiItemSlot;

	PItemManager.E_TYPE m_eType;
	GameObject m_goIcon;
	PBooster m_data;

	public PItemManager.E_TYPE type
	{
		set
		{
			m_eType = value;

			m_data = GSingletonMono<PCsvManager>.Inst.csvBooster.Get(value);

			uiLabelQty.text = m_data.count.ToString();
			// Korean and Japanese get their own description columns, and any other language shows
			// the English one.
			switch( Localization.language )
			{
				case "Korean":
				uiLabelDesc.text = m_data.desc;
				break;

				case "Japanese":
				uiLabelDesc.text = m_data.descJp;
				break;

				default:
				uiLabelDesc.text = m_data.descEn;
				break;
			}
			uiLabelPrice.text = m_data.price.ToString();

			// The previous icon is destroyed first, so switching types leaves only one icon under
			// tmParent.
			if( null != m_goIcon )
			{
				Destroy( m_goIcon );
			}
			Object objIcon = Resources.Load( "Prefabs/Booster/" + m_data.prefab );
			m_goIcon = Instantiate( objIcon ) as GameObject;
			Transform tm = m_goIcon.transform;
			tm.parent = tmParent;
			tm.localPosition = Vector3.zero;
			tm.localRotation = Quaternion.identity;
			tm.localScale = Vector3.one;
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push( gameObject, "OnClickClose" );
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}

	public void OnClickClose()
	{
		gameObject.SetActive( false );
	}

	public void OnClickBuy()
	{
		// If the player has too few berries, the not-enough-berry popup opens, this one closes and
		// nothing is spent.
		if( GSingletonMono<PUserManager>.Inst.Berry < m_data.price )
		{	// 잔액 부족
			GSingletonMono<PWorldMapUIManager>.Inst.uiPopupNotEnoughBerry.gameObject.SetActive( true );
			gameObject.SetActive( false );
			return;
		}

		GSingletonMono<PUserManager>.Inst.Berry -= m_data.price;
		GSingletonMono<PItemManager>.Inst.Add( m_eType, m_data.count );

		PBooster csvBooster = GSingletonMono<PCsvManager>.Inst.csvBooster.Get( m_eType );
		if( null != csvBooster )
		{
			// The label is "Booster" followed by the type's value plus one, so type value 0 logs
			// "Booster1".
			GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "", csvBooster.name, "Booster" + ((int)m_eType+1).ToString("D1"), "Booster", csvBooster.price, csvBooster.count );
		}

		gameObject.SetActive( false );
		// The slot is refreshed only after the item count has been added, so it shows the new
		// amount.
		uiItemSlot.UpdateAmount();
	}
}
