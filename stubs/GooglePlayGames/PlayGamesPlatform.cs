/*
 * Stand-in for the Google Play Games plugin's platform: Activate only logs, since sign-in and
 * leaderboards go through UnityEngine.Social.
 */
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		private static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			if (DebugLogEnabled)
				UnityEngine.Debug.Log("PlayGamesPlatform activated");
			return instance;
		}
	}
}
