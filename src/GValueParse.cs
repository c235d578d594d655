/// <summary>
/// Number parsing that answers 0 for a bad number.
/// </summary>
public static class GValueParse
{
	public static int IntParse(string str)
	{
		int val = 0;
		int.TryParse(str, out val);
		return val;
	}
}
