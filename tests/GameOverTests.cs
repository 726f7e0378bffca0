/*
 * Plays whole games through the Play helpers and checks what ending a game does: the best saved
 * and reported to the leaderboard and tournament, the menu and panel shown, the second-chance
 * offer with its ad or its cross, and the pulse of a new best. Each test starts from FirstGame,
 * which sets a best from one goal and a timeout. Most then go on with SecondGame, which taps skip
 * on the tutorial and waits out good luck.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests : Play
{
	[Fact]
	public void GameOverSavesAndReportsTheBestThenShowsThePanelAndMenu()
	{
		int best = FirstGame();
		Assert.True(best > 0);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: reported " + best, output.ToString());
		Assert.Contains("Tournament score posted: " + best, output.ToString());
		Assert.Null(Find("level"));
		Assert.Null(Find("kickedBall(Clone)"));
		Assert.Equal("" + best, Get<GUIText>("scoreText").text);
		Assert.Equal("" + best, Get<Manager>("manager").highScore.text);
		// The best is drawn as digit clones, and this checks only the clone of its last digit: a
		// best of 13 needs digit3(Clone).
		Assert.NotNull(Find("digit" + best % 10 + "(Clone)"));
		Assert.Equal("startButton", Find("play").tag);
		Assert.All(new[] { "play", "sound", "rate", "leaderBoard", "appprixTournament" }, b => Assert.True(Shown(b)));
		Assert.False(Shown("pause"));
		Assert.Equal(3, ScoreSystem.lifeCounter);
		Assert.True(Playing("mainmenu"));
		Assert.False(Playing("chanting"));
	}

	[Fact]
	public void BelowTheBestAWatchedAdGivesOneLifeOnceAGame()
	{
		int best = FirstGame();
		SecondGame();
		Vector3 stood = Find("life2").transform.position;
		// The second game is left to run out its shot timer; the offer pauses play, so a time
		// scale of 0 marks it, within the timer plus three seconds of steps.
		Until(() => Time.timeScale == 0, Controls.gameTimer + 3);
		Assert.NotNull(Find("level"));
		Assert.True(Shown("transparent"));
		Assert.Equal(0, Find("adLogic").transform.position.y, 1);
		// Counts one digit object more than the digits of the best and of one above it: a best of
		// 7 gives 1 + 1 + 1 = 3, and a best of 9 gives 1 + 1 + 2 = 4.
		Assert.Equal(1 + ("" + best).Length + ("" + (best + 1)).Length, Find("adLogic").transform.GetComponentsInChildren<Transform>(false).Count(t => t.name.StartsWith("digit")));
		Tap("playAdBtn");
		Assert.Contains("Video ad played to the end", output.ToString());
		// A watched ad leaves one life, leaves life2 where it stood and takes the cross away
		// before resume is tapped.
		Assert.Equal(1, ScoreSystem.lifeCounter);
		Assert.Equal(stood, Find("life2").transform.position);
		Assert.Null(Find("crossBtn"));
		Tap("resumeBtn");
		// The 1.2 seconds let the panel slide back to y -12 and let play restart with the ring
		// near empty.
		Wait(1.2f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-12, Find("adLogic").transform.position.y, 1);
		Assert.True(Shown("pause"));
		Assert.True(Playing("chanting"));
		Assert.InRange(Ring, 0, 0.2f);
		// The extra life ends in a second timeout, and a score below the best leaves the saved
		// HighScore unchanged.
		TimeOut();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(best, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void TheCrossOnTheOfferEndsTheGame()
	{
		FirstGame();
		SecondGame();
		Until(() => Time.timeScale == 0, Controls.gameTimer + 3);
		// Tapping the cross ends the game at once, so no ad line is ever printed.
		Tap("crossBtn");
		Assert.Null(Find("level"));
		Assert.True(Find("gameOver"));
		Wait(1.2f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-12, Find("adLogic").transform.position.y, 1);
		Assert.DoesNotContain("Video ad", output.ToString());
	}

	[Fact]
	public void BeatingTheBestInAMatchPulsesTheTextAndSendsDots()
	{
		int best = FirstGame();
		SecondGame();
		GameObject newBest = Get<ScoreSystem>("Game").highScoreText;
		// Kicks round the four sides in turn, each once its lane is open, until the new-best text
		// shows. After each swipe it waits for the score to change or the ball to go, with a
		// budget of one second of steps.
		for (int side = 0; !newBest.activeInHierarchy; side = (side + 1) % 4)
		{
			Until(() => Open(side));
			Player.Swipe(Sides[side]);
			int score = ScoreSystem.score;
			Until(() => ScoreSystem.score != score || !Find("kickedBall(Clone)"), 1);
		}
		Assert.True(ScoreSystem.score > best);
		Assert.Equal(80, Engine.Objects.Count(o => o.name == "dot(Clone)"));
		Vector3 scale = newBest.transform.localScale;
		// A changed scale after 0.1 s shows the text pulsing, and two seconds later it is hidden.
		Wait(0.1f);
		Assert.NotEqual(scale, newBest.transform.localScale);
		Wait(2);
		Assert.False(newBest.activeInHierarchy);
	}
}
