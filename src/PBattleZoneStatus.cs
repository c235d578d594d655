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
}
