/// <summary>
/// One day slot of the daily gift: its table row, when its timer ends and whether it was taken.
/// </summary>
public class PDailyGiftStatus
{
	public bool rewarded;
	public string expireTime;
	public int csvSeq;

	public override string ToString()
	{
		return string.Format("{0}&{1}&{2}", rewarded, expireTime, csvSeq);
	}

	public static PDailyGiftStatus Parse(string str)
	{
		string[] ss = str.Split('&');
		PDailyGiftStatus status = new PDailyGiftStatus();
		status.rewarded = bool.Parse(ss[0]);
		status.expireTime = ss[1];
		status.csvSeq = GValueParse.IntParse(ss[2]);
		return status;
	}
}
