// Stand-in for the Tapjoy SDK wrapper: connects at once, keeps the added placements and the currency balance, the OfferWall completes one offer at once and credits its coins, logs the rest.
using UnityEngine;
using System.Collections.Generic;

public class GTapJoyManager : MonoBehaviour
{
	public delegate void funcResult(bool error);

	/// <summary>The coins one completed offer credits.</summary>
	public const int OFFER_COINS = 500;

	public bool connected = false;
	public int currencyBalance = 0;

	private HashSet<string> m_setPlacement = new HashSet<string>();

	public void InitSDK(string sdkKey, funcResult callback)
	{
		Debug.Log("GTapJoyManager:InitSDK()");
		connected = true;
		if (callback != null)
		{
			callback(false);
		}
	}

	public void AddPlacement(string name)
	{
		Debug.Log("GTapJoyManager:AddPlacement(" + name + ")");
		m_setPlacement.Add(name);
	}

	/// <summary>
	/// A placement that was never added answers an error; showing the OfferWall completes one offer
	/// at once, which credits its coins.
	/// </summary>
	public void ShowPlacement(string name, funcResult callback = null)
	{
		bool error = !m_setPlacement.Contains(name);
		Debug.Log("GTapJoyManager:ShowPlacement(" + name + ") error=" + error);
		if (!error && name == "OfferWall")
		{
			currencyBalance += OFFER_COINS;
			Debug.Log("GTapJoyManager:offer completed, +" + OFFER_COINS + " balance=" + currencyBalance);
		}
		if (callback != null)
		{
			callback(error);
		}
	}

	/// <summary>
	/// Only tells the service; the caller takes the amount off currencyBalance itself.
	/// </summary>
	public void SpendCurrency(int amount)
	{
		Debug.Log("GTapJoyManager:SpendCurrency(" + amount + ") balance=" + currencyBalance);
	}
}
