// Sign-in stand-in (not Unity's or Google's code): Unity's Social API and the Google Play Games
// platform behind it. No service is reached: signing in succeeds while the network is up, and every
// score, achievement and screen that the game asks for is printed.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
    public interface ILocalUser {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    /// Unity's own platform, which Social uses until another is activated.
    public class Local : ILocalUser {
        protected virtual string label => "Social";
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback) {
            authenticated = Application.internetReachability != NetworkReachability.NotReachable;
            Debug.Log($"{label}: sign-in {(authenticated ? "succeeded" : "failed")}");
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback) {
            Debug.Log($"{label}: score {score} reported to {board}");
            callback(authenticated);
        }

        public void ReportProgress(string id, double progress, Action<bool> callback) {
            Debug.Log($"{label}: achievement {id} at {progress}");
            callback(authenticated);
        }

        public void ShowAchievementsUI() => Debug.Log($"{label}: achievements shown");
        public void ShowLeaderboardUI() => Debug.Log($"{label}: leaderboard shown");
    }
}

namespace UnityEngine {
    public static class Social {
        public static Local Active { get; set; } = new Local();
        public static ILocalUser localUser => Active;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ReportProgress(string id, double progress, Action<bool> callback) => Active.ReportProgress(id, progress, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}

namespace GooglePlayGames {
    public class PlayGamesPlatform : Local {
        protected override string label => "Play Games";

        /// Makes this platform the one that Social reaches.
        public static void Activate() {
            Social.Active = new PlayGamesPlatform();
            Debug.Log("Play Games: activated");
        }
    }
}
