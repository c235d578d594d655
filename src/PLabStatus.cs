/// <summary>
/// One laboratory slot's state, with the game seconds left while it is making its item; it is
/// kept as the moment the item is done, so the time the game is closed counts.
/// </summary>
public class PLabStatus
{
	// The order is the order of PUIPopupLabNode's views.
	public enum E_TYPE
	{
		LOCK,
		PENDING,
		FINISH,
		FAIL,
	}

	public E_TYPE type;
	public bool isNew;
	public float remain;

	public bool isLock()
	{
		return E_TYPE.LOCK == type;
	}

	public override string ToString()
	{
		return string.Format("{0}&{1}&{2}", (int)type, isNew, PRemainTime.After(remain));
	}

	public static PLabStatus Parse(string str)
	{
		string[] ss = str.Split('&');
		PLabStatus status = new PLabStatus();
		status.type = (E_TYPE)GValueParse.IntParse(ss[0]);
		status.isNew = bool.Parse(ss[1]);
		status.remain = PRemainTime.Until(ss[2], 0);
		return status;
	}
}
