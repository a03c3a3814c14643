public static class Constants
{
	/// <summary>
	/// The coin price of each character, in unlock-array order.
	/// </summary>
	public static readonly int[] PLAYER_PRICES = { 0, 500, 1000 };
}
