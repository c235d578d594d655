using System;
using System.Globalization;

/// <summary>
/// A moment to count down to, written as "yyyyMMddHHmmss" (or a plain "yyyyMMdd" date) by
/// ToString and read back by Attach.
/// </summary>
public class PRemainTime
{
	const string FORMAT = "yyyyMMddHHmmss";

	DateTime m_expire = DateTime.MinValue;

	/// <summary>
	/// False, and nothing kept, when the text is not a time.
	/// </summary>
	public bool Attach(string str)
	{
		DateTime val;
		if (string.IsNullOrEmpty(str) || false == DateTime.TryParseExact(str, new string[] { FORMAT, "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out val))
		{
			return false;
		}
		m_expire = val;
		return true;
	}

	public void Reset(int hour, int min, int sec)
	{
		m_expire = DateTime.Now.AddSeconds(hour * 3600 + min * 60 + sec);
	}

	public int GetRemainSeconds()
	{
		return Math.Max(0, (int)Math.Ceiling((m_expire - DateTime.Now).TotalSeconds));
	}

	public bool IsExpired()
	{
		return 0 >= GetRemainSeconds();
	}

	/// <summary>
	/// Whole days left.
	/// </summary>
	public string ToDayString()
	{
		return (GetRemainSeconds() / 86400).ToString();
	}

	public override string ToString()
	{
		return m_expire.ToString(FORMAT, CultureInfo.InvariantCulture);
	}
}
