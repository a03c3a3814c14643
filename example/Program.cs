// The host: does the engine's part.
public static class Program
{
	public static void Main ()
	{
	}
}
