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

	/// <summary>
	/// The moment the seconds from now end, as ToString writes it.
	/// </summary>
	public static string After(float seconds)
	{
		PRemainTime time = new PRemainTime();
		time.Reset(0, 0, (int)Math.Ceiling(seconds));
		return time.ToString();
	}

	/// <summary>
	/// Seconds from now to the moment in the text, below 0 once it has passed; the fallback when
	/// the text is not a time.
	/// </summary>
	public static float Until(string str, float fallback)
	{
		PRemainTime time = new PRemainTime();
		return time.Attach(str) ? (float)(time.m_expire - DateTime.Now).TotalSeconds : fallback;
	}
}
