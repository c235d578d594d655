// Stand-in for the IGAWorks coupon service wrapper: codes are looked up in a small made-up table here.
using UnityEngine;
using System.Collections.Generic;

public class GIgawManager : MonoBehaviour
{
	public delegate void funcCoupon(bool error, string msg, int itemKey, string itemName, long quantity);

	// The reward set is chosen by quantity (PUIPopupInputHungryCoupon), so each code carries one
	// that the popup knows.
	static readonly Dictionary<string, (int itemKey, string itemName, long quantity)> s_dicCoupon = new Dictionary<string, (int itemKey, string itemName, long quantity)>()
	{
		{ "HEART10", (1, "Heart x10", 1) },
		{ "WELCOME", (2, "Welcome pack", 180) },
		{ "BERRY170", (3, "Berry x170", 510) },
	};

	private string m_strUserID = null;

	public void SetUserID(string userID)
	{
		Debug.Log("GIgawManager:SetUserID(" + userID + ")");
		m_strUserID = userID;
	}

	/// <summary>
	/// The code must match exactly; an unknown one answers error with a message.
	/// </summary>
	public void CheckCoupon(funcCoupon callback, string code)
	{
		(int itemKey, string itemName, long quantity) coupon = default;
		bool found = code != null && s_dicCoupon.TryGetValue(code, out coupon);
		Debug.Log("GIgawManager:CheckCoupon(" + code + ") user=" + m_strUserID + " found=" + found);
		if (callback == null)
		{
			return;
		}
		if (found)
		{
			callback(false, null, coupon.itemKey, coupon.itemName, coupon.quantity);
		}
		else
		{
			callback(true, "Invalid coupon code.", 0, null, 0);
		}
	}
}
