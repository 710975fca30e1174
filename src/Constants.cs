public static class Constants
{
	// The view point of the horse on show in the choice screen.
	public static int HorseIndex;

	// One price a horse, by playerID; the first horse is free.
	public static int[] PLAYER_PRICES = { 0, 1000, 2000, 3500, 5000 };

	// The coins that unlock a locked level.
	public const int LEVEL_UNLOCK_PRICE = 500;
}
