/*
 * Handles buying one of two item packages offered on the level-clear popup. Init stores the
 * package number and berry price and shows that package's art. OnPurchase deducts the price, adds
 * the package's items, opens the purchase confirmation and logs the sale. Init must run before
 * OnPurchase, since both use the stored fields.
 */
using UnityEngine;

public class PUIPopupPackagePurchase : PUIBase
{
	public	UILabel		lbBerry;
	public	GameObject	goPack1;
	public	GameObject	goPack2;

	/// <summary>
	/// Package number set by Init; only 1 and 2 have contents.
	/// </summary>
	int packageNo;
	int berry;

	public override void OnEnable()
	{
		base.OnEnable();
		GSingletonMono<PEscapeManager>.Inst.Push( gameObject, "OnClose" );
	}

	void OnDisable()
	{
		GSingletonMono<PEscapeManager>.Inst.Pop( gameObject );
	}

	/// <summary>
	/// 팝업을 초기화
	/// </summary>
	public void Init( int packageNo, int berry )
	{
		this.packageNo = packageNo;
		this.berry = berry;


		lbBerry.text = string.Format( "x{0}", berry );

		// Any other package number leaves both package objects as they were.
		switch (packageNo) {
		case 1:
			goPack1.SetActive( true );
			goPack2.SetActive( false );
			break;
		case 2:
			goPack1.SetActive( false );
			goPack2.SetActive( true );
			break;
		}
	}

	public void OnPurchase()
	{
		// The balance was checked by the level-clear popup before this popup opened, and the price
		// deducted here is the one Init stored.
		switch (this.packageNo) {
		case 1:
			GSingletonMono<PUserManager>.Inst.Berry -= berry;

			GSingletonMono<PItemManager>.Inst.Add( PItemManager.E_TYPE.PetDelete, 2 );
			GSingletonMono<PItemManager>.Inst.Add( PItemManager.E_TYPE.ChangePos, 2 );
			GSingletonMono<PItemManager>.Inst.Add( PItemManager.E_TYPE.Bomb, 4 );
			break;
		case 2:
			GSingletonMono<PUserManager>.Inst.Berry -= berry;
			GSingletonMono<PItemManager>.Inst.Add( PItemManager.E_TYPE.ChangePos, 3 );
			GSingletonMono<PItemManager>.Inst.Add( PItemManager.E_TYPE.Bomb, 3 );
			GSingletonMono<PItemManager>.Inst.Add( PItemManager.E_TYPE.Unicorn, 3 );
			GSingletonMono<PItemManager>.Inst.Add( PItemManager.E_TYPE.Cross, 3 );
			break;
		}

		Debug.Log( "PUIPopupPackagePurchase:OnPurchase()" );
		GSingletonMono<PUIManager>.Inst.uiPopupConfirmItemPurchase.gameObject.SetActive( true );
		gameObject.SetActive( false );

		// Analytics name package 1 "ClearPack A" and any other number "ClearPack B", with the
		// label "ClearPack" plus the number.
		GSingletonMono<GGoogleAnalyticsManager>.Inst.Log( "", (this.packageNo == 1 ? "ClearPack A" : "ClearPack B"), "ClearPack" + this.packageNo.ToString("D1"), "ClearPackage", this.berry, 1 );
	}

	public void OnClose()
	{
		Debug.Log( "PUIPopupPackagePurchase:OnClose()" );
		gameObject.SetActive( false );
	}
}
