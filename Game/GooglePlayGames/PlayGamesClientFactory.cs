/*
 * Picks the Play Games client for the current runtime: inside the Unity editor it returns a
 * DummyClient, and on a device build an AndroidClient, making a new instance on every call.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.Multiplayer;
    using GooglePlayGames.BasicApi.SavedGame;
    using GooglePlayGames.Android;
    using GooglePlayGames.OurUtils;
    using UnityEngine;

    /// <summary>
    /// Factory class to create instances of IPlayGamesClient.
    /// </summary>
    class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (Application.isEditor)
            {
                return new DummyClient();
            }
            else
            {
                return new AndroidClient();
            }
        }
    }
}
