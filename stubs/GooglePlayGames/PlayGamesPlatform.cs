// Stand-in for the Play Games sign-in service (no registry serves it): a local player signs in;
// a report made while signed out fails and is not kept; each accepted score and achievement prints
// a line and is kept in memory, and the two boards print what is kept.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		static PlayGamesPlatform instance;
		bool signedIn;
		Dictionary<string, long> scores = new Dictionary<string, long>();
		Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static bool DebugLogEnabled;

		public static PlayGamesPlatform Instance {
			get {
				if(instance == null)
					instance = new PlayGamesPlatform();
				return instance;
			}
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) {
			if(instance == null)
				instance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate() {
			return Instance;
		}

		internal static void Reset() {
			instance = null;
		}

		public bool IsAuthenticated() {
			return signedIn;
		}

		public void Authenticate(Action<bool> callback) {
			signedIn = true;
			Console.WriteLine("[play games] signed in");
			callback(true);
		}

		// A board keeps the best score it was sent.
		public void ReportScore(long score, string board, Action<bool> callback) {
			if(signedIn) {
				long best;
				if(!scores.TryGetValue(board, out best) || score > best)
					scores[board] = score;
				Console.WriteLine("[play games] score " + score + " to " + board);
			}
			callback(signedIn);
		}

		public void ReportProgress(string achievement, double progress, Action<bool> callback) {
			if(signedIn) {
				achievements[achievement] = progress;
				Console.WriteLine("[play games] achievement " + achievement + " " + progress);
			}
			callback(signedIn);
		}

		public void ShowLeaderboardUI() {
			Console.WriteLine("[play games] leaderboards:" + (scores.Count == 0 ? " none" : ""));
			foreach(KeyValuePair<string, long> s in scores)
				Console.WriteLine("[play games]   " + s.Key + " " + s.Value);
		}

		public void ShowAchievementsUI() {
			Console.WriteLine("[play games] achievements:" + (achievements.Count == 0 ? " none" : ""));
			foreach(KeyValuePair<string, double> a in achievements)
				Console.WriteLine("[play games]   " + a.Key + " " + a.Value);
		}
	}
}

namespace GooglePlayGames.BasicApi {
	public class PlayGamesClientConfiguration {
		public class Builder {
			public PlayGamesClientConfiguration Build() {
				return new PlayGamesClientConfiguration();
			}
		}
	}
}
