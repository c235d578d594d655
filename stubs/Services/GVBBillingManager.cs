// Stand-in for the native plugin's billing wrapper: products from a small price table; a purchase answers not paid.
using UnityEngine;
using System.Collections.Generic;
using VoxelBusters.NativePlugins;

public class GVBBillingManager : MonoBehaviour
{
	public enum E_BILLING_RESULT
	{
		Success,
		Failed,
	}

	public delegate void funcInit(bool success);
	public delegate void funcBuy(E_BILLING_RESULT eResult, BillingTransaction transaction);

	/// <summary>
	/// For tests only: when true a purchase answers paid. Nothing in the game or host sets it.
	/// </summary>
	public bool testAnswerPaid = false;

	static readonly Dictionary<string, BillingProduct> s_dicProduct = new Dictionary<string, BillingProduct>()
	{
		{ "berry10", new BillingProduct(0.99f, "USD", "$0.99") },
		{ "berry30", new BillingProduct(2.99f, "USD", "$2.99") },
		{ "berry70", new BillingProduct(5.99f, "USD", "$5.99") },
		{ "berry120", new BillingProduct(9.99f, "USD", "$9.99") },
	};

	private int m_nTransaction = 0;

	public void Init(funcInit callback)
	{
		Debug.Log("GVBBillingManager:Init()");
		if (callback != null)
		{
			callback(true);
		}
	}

	/// <summary>
	/// An unknown product id gives null.
	/// </summary>
	public BillingProduct GetProduct(string productID)
	{
		BillingProduct product = null;
		if (productID != null)
		{
			s_dicProduct.TryGetValue(productID, out product);
		}
		return product;
	}

	public void Buy(string productID, funcBuy callback)
	{
		bool paid = testAnswerPaid && GetProduct(productID) != null;
		Debug.Log("GVBBillingManager:Buy(" + productID + ") paid=" + paid);

		string transactionID = null;
		if (paid)
		{
			m_nTransaction++;
			transactionID = "transaction-" + m_nTransaction;
		}
		if (callback != null)
		{
			callback(paid ? E_BILLING_RESULT.Success : E_BILLING_RESULT.Failed, new BillingTransaction(productID, transactionID));
		}
	}
}
