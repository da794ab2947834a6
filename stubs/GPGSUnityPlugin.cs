// Stand-in for the Google Play Games plug-in (sign-in and leaderboards), which can't be had here: no one signs in
// and nothing is sent; it prints what it was asked and keeps the best score of each leaderboard on this machine.
using System;
using System.Collections.Generic;

public static class GPGSUnityPlugin
{
    public static readonly Dictionary<string, long> best = new Dictionary<string, long>();

    public static void EnableDebugLog(bool enable) => Console.WriteLine("play games: debug log " + enable);
    public static void StartPlay(bool debug) => Console.WriteLine("play games: start " + debug);
    public static void StartConnections() => Console.WriteLine("play games: connect");
    public static void BeginUserInitiatedSignIn() => Console.WriteLine("play games: sign in");

    public static void SubmitScore(string leaderboard, long score)
    {
        if (!best.TryGetValue(leaderboard, out var old) || score > old)
            best[leaderboard] = score;
        Console.WriteLine("play games: score " + score + " to " + leaderboard);
    }

    public static void ShowLeaderboards()
    {
        foreach (var board in best)
            Console.WriteLine("play games: leaderboard " + board.Key + ": " + board.Value);
    }

    internal static void Reset() => best.Clear();
}
