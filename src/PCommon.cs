using System;
using System.Collections.Generic;

/// <summary>
/// Saves a dictionary of values as text ("key:value" joined by '|') and reads it back.
/// </summary>
public static class PCommon
{
	public static string Dic2String<K, V>(Dictionary<K, GCryptValue<V>> dic)
	{
		List<string> list = new List<string>();
		foreach (KeyValuePair<K, GCryptValue<V>> pair in dic)
		{
			list.Add(string.Format("{0}:{1}", pair.Key, pair.Value.value));
		}
		return string.Join("|", list.ToArray());
	}

	/// <summary>
	/// Clears the dictionary first; an empty text leaves it empty.
	/// </summary>
	public static void String2Dic<K, V>(Dictionary<K, GCryptValue<V>> dic, string str)
	{
		dic.Clear();
		if (string.IsNullOrEmpty(str))
		{
			return;
		}
		foreach (string item in str.Split('|'))
		{
			int n = item.IndexOf(':');
			K key = (K)Convert.ChangeType(item.Substring(0, n), typeof(K));
			V val = (V)Convert.ChangeType(item.Substring(n + 1), typeof(V));
			dic[key] = new GCryptValue<V>(val);
		}
	}
}
