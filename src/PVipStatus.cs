/*
 * Tracks an owned VIP item by prefab name and expiry string, answers expiry questions through
 * PRemainTime, and converts lists to and from "prefab&expiry" strings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 서비스 아이템 보유정보
/// </summary>
public class PVipStatus
{
	private GCryptValue<string> m_cvPrefab ;
	private GCryptValue<string> m_cvExpireDate ;

	public PVipStatus ()
	{
	}

	public PVipStatus (string prefabName, string expireDate)
	{
		this.prefabName = prefabName;
		this.expireDate = expireDate;
	}

	public string prefabName
	{
		get {
			if (null == m_cvPrefab) {
				m_cvPrefab = new GCryptValue<string>();
			}
			return m_cvPrefab.value;
		}
		set {
			if (null == m_cvPrefab) {
				m_cvPrefab = new GCryptValue<string>();
			}
			m_cvPrefab.value = value;
		}
	}

	public string expireDate
	{
		get {
			if (null == m_cvExpireDate) {
				m_cvExpireDate = new GCryptValue<string>();
			}
			return m_cvExpireDate.value;
		}
		set {
			if (null == m_cvExpireDate) {
				m_cvExpireDate = new GCryptValue<string>();
			}
			m_cvExpireDate.value = value;
		}
	}


	public bool IsExpired()
	{
		PRemainTime temp = new PRemainTime();
		// An expiry string that PRemainTime cannot attach counts as expired.
		if (false == temp.Attach(expireDate)) {
			return true;
		}
		return temp.IsExpired();
	}

	public string GetRemainDay()
	{
		PRemainTime temp = new PRemainTime();
		// An expiry string that cannot be attached gives an empty string.
		if (false == temp.Attach(expireDate)) {
			return string.Empty;
		}
		return temp.ToDayString();
	}



	#region -----------------( Candy )
	/// <summary>
	/// Prefab names containing '&amp;' do not round-trip, because parsing splits on every '&amp;'
	/// and keeps only the first two parts.
	/// </summary>
	private static string _Value2String(PVipStatus data)
	{
		return string.Format("{0}&{1}", data.prefabName, data.expireDate);
	}
	private static PVipStatus _String2Value(string str)
	{
		PVipStatus temp = new PVipStatus();
		// A string with no '&' leaves ss with one element, so ss[1] throws
		// IndexOutOfRangeException.
		string[] ss = str.Split('&');

		temp.prefabName = ss[0];
		temp.expireDate = ss[1];
		return temp;

	}

	public static void String2Value(List<PVipStatus> listDst, IList listSrc)
	{
		// Clears the list first, so a null source yields an empty list; every element must be a
		// string, or the cast throws.
		listDst.Clear();
		if (null == listSrc) {
			return;
		}
		for (int i = 0 ; i < listSrc.Count ; ++i) {
			listDst.Add(_String2Value((string)listSrc[i]));
		}
	}

	public static List<string> Value2String(List<PVipStatus> listSrc)
	{
		// Keeps the source order, so String2Value on the result rebuilds the same sequence when no
		// field contains '&'.
		List<string> list = new List<string> ();
		for (int i = 0 ; i < listSrc.Count ; ++i) {
			list.Add(_Value2String(listSrc[i]));
		}

		return list;
	}
	#endregion
}
