/// <summary>
/// Mission kinds of a stage; NONE marks an empty mission slot.
/// </summary>
public enum EMission
{
	NONE = 0,
	SCORE,		// reach a score
	PET,		// rescue pets
	FLOWER,		// collect flowers
	ZOMBIE,		// knock out zombies
}
