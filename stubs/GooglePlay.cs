// Stand-in for the Google Play sign-in and leaderboard plug-in (SA.Common.Pattern, GooglePlayConnection,
// GooglePlayManager): no account or server is reached. Connect signs in at once; each leaderboard
// keeps its best score here and prints what it is sent.
using System;
using System.Collections.Generic;
using SA.Common.Pattern;

namespace SA.Common.Pattern
{
    public class Singleton<T> where T : new()
    {
        public static T Instance { get; } = new T();
    }
}

public enum GPConnectionState { STATE_UNCONFIGURED, STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
    // Settable only so that a test can begin signed out.
    public static GPConnectionState State { get; set; } = GPConnectionState.STATE_DISCONNECTED;

    public void Connect()
    {
        State = GPConnectionState.STATE_CONNECTED;
        Console.WriteLine("Google Play: signed in");
    }
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
    readonly Dictionary<string, long> best = new Dictionary<string, long>();

    public void SubmitScoreById(string leaderboardId, long score)
    {
        long old;
        best[leaderboardId] = best.TryGetValue(leaderboardId, out old) ? Math.Max(old, score) : score;
        Console.WriteLine("Google Play: score " + score + " submitted to " + leaderboardId + ", best " + best[leaderboardId]);
    }

    public void ShowLeaderBoardsUI()
    {
        foreach (var board in best)
            Console.WriteLine("Google Play: leaderboard " + board.Key + ": " + board.Value);
    }
}
