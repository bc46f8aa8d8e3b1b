// Stand-in for Unity's social platform interfaces, part of the engine stand-in (UnityEngine.cs).
using System;

namespace UnityEngine.SocialPlatforms;

public interface ILocalUser
{
    bool authenticated { get; }
    void Authenticate(Action<bool> callback);
}

public interface ISocialPlatform
{
    ILocalUser localUser { get; }
    void ReportScore(long score, string board, Action<bool> callback);
    void ShowLeaderboardUI();
    void ShowAchievementsUI();
}
