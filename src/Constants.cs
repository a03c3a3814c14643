/// <summary>
/// Holds each character's coin price by index; the first is free.
/// </summary>
public static class Constants
{
	public static readonly int[] PLAYER_PRICES = { 0, 500, 1000 };
}
