/*
 * Stand-in for the Google Play Games plugin's clients, which PlayGamesClientFactory returns; they
 * do nothing here.
 */
namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
	}

	public class DummyClient : IPlayGamesClient
	{
	}
}

namespace GooglePlayGames.Android
{
	public class AndroidClient : GooglePlayGames.BasicApi.IPlayGamesClient
	{
	}
}
