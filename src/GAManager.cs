/// <summary>
/// Passes design event ids straight to the GameAnalytics SDK.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
	public void LogDesignEvent (string eventId)
	{
		GameAnalytics.NewDesignEvent (eventId);
	}
}
