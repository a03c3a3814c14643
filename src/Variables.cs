/// <summary>
/// A static flag that the rating dialog's Never button sets to true.
/// </summary>
public static class Variables
{
	public static bool neverRateUs;
}
