// Plain stand-ins for the outside services the game calls: the Play Games leaderboard, the
// Appprix tournament and the video ad network. Each prints one line for what it does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	// Sign-in as a local player always succeeds; the board shows the best score reported to it.
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		readonly Dictionary<string, long> boards = new Dictionary<string, long>();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser => this;
		public void Authenticate(Action<bool> callback) => callback(true);

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			boards[board] = Math.Max(score, boards.TryGetValue(board, out long best) ? best : 0);
			Console.WriteLine("Leaderboard " + board + ": reported " + score);
			callback(true);
		}

		public void ShowLeaderboardUI(string board) =>
			Console.WriteLine("Leaderboard " + board + ": " + (boards.TryGetValue(board, out long best) ? "local player " + best : "no scores"));
	}
}

// Keeps the scores posted to the tournament and shows them.
public static class Appprix
{
	static readonly List<string> scores = new List<string>();

	public static void PostScore(string score)
	{
		scores.Add(score);
		Console.WriteLine("Tournament score posted: " + score);
	}

	public static void ShowTournamentScreen() => Console.WriteLine("Tournament scores: " + (scores.Any() ? string.Join(", ", scores) : "none"));
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	// The ad network always has an ad ready, and a shown ad plays to the end.
	public static class Advertisement
	{
		public static bool IsReady(string zoneId) => true;

		// The ad takes the screen now and reports its end on the next frame, as a real ad reports later.
		public static void Show(string zoneId, ShowOptions options) => Engine.nextFrame.Add(() =>
		{
			Console.WriteLine("Video ad played to the end");
			options.resultCallback(ShowResult.Finished);
		});
	}
}
