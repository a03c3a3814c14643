// Stand-in for the GameAnalytics SDK (an analytics server): prints each design event it is sent.
using System;

public static class GameAnalytics
{
	public static void NewDesignEvent (string eventId)
	{
		Console.WriteLine ("Analytics design event: " + eventId);
	}
}
