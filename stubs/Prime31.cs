// Stand-in for the Prime31 Twitter plug-in (a sign-in service): logins come from the host.
using System;

namespace Prime31
{
	public static class TwitterManager
	{
		public static event Action<string> loginSucceededEvent;
		public static event Action<string> loginFailedEvent;

		public static void login (string username)
		{
			if (string.IsNullOrEmpty (username)) {
				loginFailedEvent?.Invoke ("no user name");
			} else {
				loginSucceededEvent?.Invoke (username);
			}
		}

		public static void postStatus (string status)
		{
			Console.WriteLine ("Twitter status posted: " + status);
		}
	}
}
