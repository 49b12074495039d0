using System;

namespace GooglePlayGames.BasicApi.Multiplayer {
    /// <summary>
    /// Delegate that represents a function that takes a Match.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
