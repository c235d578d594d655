/// <summary>
/// One laboratory slot's state.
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

	public bool isLock()
	{
		return E_TYPE.LOCK == type;
	}
}
