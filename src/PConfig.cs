/// <summary>
/// The game's constants.
/// </summary>
public static class PConfig
{
	public const int LAB_UNLOCK_BERRY = 20;

	// Hearts recharge one every HEART_CHARGE_SEC up to HEART_MAX.
	public const int HEART_MAX = 5;
	public const int HEART_CHARGE_SEC = 1800;

	// What a new player starts with.
	public const int START_HEART = 5;
	public const int START_BERRY = 30;
	public const int START_CLOVER = 5;
}
