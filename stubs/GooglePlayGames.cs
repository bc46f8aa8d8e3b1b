// Plain stand-in for the Google Play Games plugin (sign-in, leaderboards; not rebuilt, no network):
// it signs in the system's user and keeps the best score of each leaderboard in memory.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();
        readonly LocalUser user = new LocalUser();

        public ILocalUser localUser => user;

        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            return instance;
        }

        public string GetUserDisplayName() => user.authenticated ? user.userName : "";

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated) best[board] = Math.Max(score, best.GetValueOrDefault(board));
            callback(user.authenticated);
        }

        public void ShowLeaderboardUI(string board) => Debug.Log($"Play Games: leaderboard {board}: {best[board]}");

        public void ShowLeaderboardUI() => Debug.Log("Play Games: leaderboards " + string.Join(", ", best));

        public void ShowAchievementsUI() => Debug.Log("Play Games: achievements: none unlocked");
    }
}

namespace GooglePlayGames.BasicApi
{
    public class LocalUser : ILocalUser
    {
        public bool authenticated { get; set; }
        public string userName;

        public void Authenticate(Action<bool> callback)
        {
            // Sign-in always succeeds at once with the system's user name; the real plugin signs
            // in a Google account and can fail.
            userName = Environment.UserName;
            authenticated = true;
            callback(true);
        }
    }
}
