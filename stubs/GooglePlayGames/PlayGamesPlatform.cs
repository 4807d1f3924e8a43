// Stand-in for the Google Play Games plug-in (sign-in, leaderboards, achievements), kept in memory
// with no network. A silent sign-in finds no account chosen yet and answers false; an interactive
// one signs in. While signed in it keeps each board's best score and each achievement's state, and
// the two UIs log them; signed out, reports answer false and keep nothing.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;
        public static bool DebugLogEnabled;

        bool signedIn;
        Dictionary<string, long> boards = new Dictionary<string, long>();
        Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();

        public static PlayGamesPlatform Instance => instance ?? (instance = new PlayGamesPlatform());

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;
        public bool authenticated => signedIn;

        public void Authenticate(Action<bool> callback) => Authenticate(callback, false);

        public void Authenticate(Action<bool> callback, bool silent)
        {
            if (!silent) signedIn = true;
            Debug.Log("Play Games: " + (signedIn ? "signed in" : "silent sign-in, no account chosen"));
            callback(signedIn);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn && (!boards.TryGetValue(board, out long best) || score > best)) boards[board] = score;
            callback(signedIn);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (signedIn && progress >= 100) Achievement(achievementID).IsUnlocked = true;
            callback(signedIn);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            if (signedIn) Achievement(achievementID).CurrentSteps += steps;
            callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Play Games: leaderboards");
            foreach (var board in boards) Debug.Log("Leaderboard " + board.Key + ": " + board.Value);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games: achievements");
            foreach (Achievement achievement in achievements.Values) Debug.Log(achievement);
        }

        Achievement Achievement(string id)
        {
            if (!achievements.ContainsKey(id)) achievements[id] = new Achievement { Id = id };
            return achievements[id];
        }
    }
}
