// Stand-in for the Google Analytics wrapper: screens, events, items and transactions are recorded and logged, never sent.
using UnityEngine;
using System.Collections.Generic;

public class GGoogleAnalyticsManager : MonoBehaviour
{
	/// <summary>
	/// Every logged hit as one line, oldest first.
	/// </summary>
	public readonly List<string> events = new List<string>();

	public void Log(string screenName, string title)
	{
		Record("screen " + screenName + " " + title);
	}

	public void Log(string category, string action, string label, long value = 0)
	{
		Record("event " + category + "/" + action + "/" + label + " " + value);
	}

	public void Log(string transactionID, string name, string sku, string category, double price, long quantity = 1)
	{
		Record("item " + transactionID + " " + name + " " + sku + " " + category + " " + price + " x" + quantity);
	}

	public void Log(string transactionID, string affiliation, double revenue, double tax, double shipping, string currencyCode)
	{
		Record("transaction " + transactionID + " " + affiliation + " " + revenue + " tax " + tax + " shipping " + shipping + " " + currencyCode);
	}

	void Record(string hit)
	{
		events.Add(hit);
		Debug.Log("GGoogleAnalyticsManager:" + hit);
	}
}
