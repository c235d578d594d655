/// <summary>
/// The game's constants.
/// </summary>
public static class PConfig
{
	public const int LAB_UNLOCK_BERRY = 20;
	// Percent of lab items that fail when their time is up.
	public const int LAB_FAIL_PERCENT = 20;

	// A battle lasts BATTLE_SEC; it is won by BATTLE_WIN_PERCENT, plus BATTLE_WIN_ACTIVITY_PERCENT
	// for each activity point and BATTLE_WIN_INVITE_PERCENT for each invited friend, and a win
	// brings BATTLE_REWARD_COUNT of a booster.
	public const int BATTLE_SEC = 1800;
	public const int BATTLE_WIN_PERCENT = 30;
	public const int BATTLE_WIN_ACTIVITY_PERCENT = 10;
	public const int BATTLE_WIN_INVITE_PERCENT = 5;
	public const int BATTLE_REWARD_COUNT = 1;

	// Hearts recharge one every HEART_CHARGE_SEC up to HEART_MAX.
	public const int HEART_MAX = 5;
	public const int HEART_CHARGE_SEC = 1800;

	// What a new player starts with.
	public const int START_HEART = 5;
	public const int START_BERRY = 30;
	public const int START_CLOVER = 5;
}
