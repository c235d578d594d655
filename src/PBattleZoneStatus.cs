/// <summary>
/// One battle's result: won or lost, not yet seen, its message group, and a win's reward.
/// </summary>
public class PBattleZoneStatus
{
	public bool isWin;
	public bool isNew;
	public int csvMsgSeq;
	public PItemManager.E_TYPE type;
	public int count;

	public override string ToString()
	{
		return string.Format("{0}&{1}&{2}&{3}&{4}", isWin, isNew, csvMsgSeq, (int)type, count);
	}

	public static PBattleZoneStatus Parse(string str)
	{
		string[] ss = str.Split('&');
		PBattleZoneStatus status = new PBattleZoneStatus();
		status.isWin = bool.Parse(ss[0]);
		status.isNew = bool.Parse(ss[1]);
		status.csvMsgSeq = GValueParse.IntParse(ss[2]);
		status.type = (PItemManager.E_TYPE)GValueParse.IntParse(ss[3]);
		status.count = GValueParse.IntParse(ss[4]);
		return status;
	}
}
