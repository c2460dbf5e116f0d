// Stand-in for GooglePlayGames, the sign-in and leaderboard service (not rebuilt): its local user
// signs in at once, and the leaderboards are kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		static PlayGamesPlatform instance;
		readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

		static PlayGamesPlatform()
		{
			Engine.OnReset += () => instance = null;
		}

		/// <summary>
		/// Makes the platform Social.Active.
		/// </summary>
		public static PlayGamesPlatform Activate()
		{
			if (instance == null)
			{
				instance = new PlayGamesPlatform();
			}
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void SignOut()
		{
			authenticated = false;
			Debug.Log("Signed out");
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated)
			{
				if (!boards.ContainsKey(board))
				{
					boards[board] = new List<long>();
				}
				boards[board].Add(score);
			}
			callback(authenticated);
		}

		public void ShowLeaderboardUI(string board)
		{
			Debug.Log("Leaderboard " + board + ": " + (boards.ContainsKey(board) ? string.Join(", ", boards[board]) : "no scores"));
		}
	}
}
