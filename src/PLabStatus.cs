/// <summary>
/// One laboratory slot's state, with the game seconds left while it is making its item.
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
		return string.Format("{0}&{1}&{2}", (int)type, isNew, (int)System.Math.Ceiling(remain));
	}

	public static PLabStatus Parse(string str)
	{
		string[] ss = str.Split('&');
		PLabStatus status = new PLabStatus();
		status.type = (E_TYPE)GValueParse.IntParse(ss[0]);
		status.isNew = bool.Parse(ss[1]);
		status.remain = GValueParse.IntParse(ss[2]);
		return status;
	}
}
