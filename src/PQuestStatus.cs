/// <summary>
/// A quest's progress, and whether its reward was taken.
/// </summary>
public class PQuestStatus
{
	public int count;
	public bool isRewarded;
}
