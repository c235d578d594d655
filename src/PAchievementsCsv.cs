/// <summary>
/// The achievements the game reports, each with its id at the game service.
/// </summary>
public class PAchievementsCsv
{
	public enum E_TYPE
	{
		StageClear,
		Flower,
	}

	public static string GetGlobalID(E_TYPE type)
	{
		return "achievement_" + type.ToString();
	}
}
