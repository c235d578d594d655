/// <summary>
/// One reward waiting in the mailbox: why it came, what it is, how many, and for a level
/// reward, the level.
/// </summary>
public class PMail
{
	public int seq;
	public PMailBoxManager.E_TYPE rewardType;
	public PItemManager.E_TYPE itemType;
	public int count;
	public int lv;

	public override string ToString()
	{
		return string.Format("{0}&{1}&{2}&{3}&{4}", seq, (int)rewardType, (int)itemType, count, lv);
	}

	public static PMail Parse(string str)
	{
		string[] ss = str.Split('&');
		PMail mail = new PMail();
		mail.seq = GValueParse.IntParse(ss[0]);
		mail.rewardType = (PMailBoxManager.E_TYPE)GValueParse.IntParse(ss[1]);
		mail.itemType = (PItemManager.E_TYPE)GValueParse.IntParse(ss[2]);
		mail.count = GValueParse.IntParse(ss[3]);
		mail.lv = GValueParse.IntParse(ss[4]);
		return mail;
	}
}
