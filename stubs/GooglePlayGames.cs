// Stand-in for the game-services plugin (namespace GooglePlayGames), a sign-in service that is not
// rebuilt: a local player signs in at once; reported progress and scores are kept in memory and
// answered true while signed in, false when not; showing a UI is only counted. No network.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        bool authenticated;
        public readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public int achievementsUIShown, leaderboardUIShown;

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public bool IsAuthenticated() { return authenticated; }

        public void SignOut() { authenticated = false; }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated) this.progress[achievementID] = progress;
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated) scores[board] = score;
            callback(authenticated);
        }

        public void ShowAchievementsUI() { achievementsUIShown++; }

        public void ShowLeaderboardUI() { leaderboardUIShown++; }
    }
}
