// Stand-in for the game service: signs in one local player, keeps each leaderboard's best score and
// the reported achievements, answers on the next frame, and writes its own screens to the console.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameCenterManager
{
#pragma warning disable 67 // answers this stand-in never gives
    public static event Action playerAuthenticatedEvent;
    public static event Action<string> playerFailedToAuthenticateEvent;
    public static event Action<string> reportScoreFinishedEvent;
    public static event Action<string> reportScoreFailedEvent;
    public static event Action<string> reportAchievementFinishedEvent;
    public static event Action<string> reportAchievementFailedEvent;
#pragma warning restore 67

    internal static void playerAuthenticated()
    {
        EngineLoop.Later(() => playerAuthenticatedEvent?.Invoke());
    }

    internal static void reportScoreFinished(string leaderboardId)
    {
        EngineLoop.Later(() => reportScoreFinishedEvent?.Invoke(leaderboardId));
    }

    internal static void reportAchievementFinished(string achievementId)
    {
        EngineLoop.Later(() => reportAchievementFinishedEvent?.Invoke(achievementId));
    }
}

public static class GameCenterBinding
{
    static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
    static readonly Dictionary<string, float> achievements = new Dictionary<string, float>();

    public static bool isGameCenterAvailable()
    {
        return true;
    }

    public static void authenticateLocalPlayer()
    {
        GameCenterManager.playerAuthenticated();
    }

    public static void reportScore(string leaderboardId, long score)
    {
        if (!bestScores.TryGetValue(leaderboardId, out var best) || score > best)
            bestScores[leaderboardId] = score;
        GameCenterManager.reportScoreFinished(leaderboardId);
    }

    public static void reportAchievement(string achievementId, float percentComplete)
    {
        achievements[achievementId] = percentComplete;
        GameCenterManager.reportAchievementFinished(achievementId);
    }

    public static void showLeaderboards()
    {
        Console.WriteLine("Leaderboards:");
        foreach (var score in bestScores)
            Console.WriteLine("  " + score.Key + ": " + score.Value);
    }

    public static void showAchievements()
    {
        Console.WriteLine("Achievements:");
        foreach (var achievement in achievements)
            Console.WriteLine("  " + achievement.Key + ": " + achievement.Value + "%");
    }
}
