/*
 * Stand-in for the Google Play Games plugin's multiplayer types, named by the plugin's delegates,
 * and placeholders so that namespaces the plugin files import exist.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch
	{
	}

	public class Invitation
	{
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	// Placeholder so that the namespace exists.
	public static class SavedGamePlaceholder
	{
	}
}

namespace GooglePlayGames.OurUtils
{
	// Placeholder so that the namespace exists.
	public static class OurUtilsPlaceholder
	{
	}
}
