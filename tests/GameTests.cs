/*
 * Plays the scene with taps, swipes and waits from Play and checks each part of a match: the menu
 * and background, the tutorial and its skip, kicks, goals and saves with their sounds and effects,
 * keeper swaps and speed-ups, bonus arrows, the shot timer, pause and the back key. Most tests
 * reach live play through Match, which plays the menu, the four tutorial goals and the good-luck
 * wait. The others stop at the first play tap, or play one game before a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void PlayHidesTheMenuAndShowsABackgroundAndTheLevel()
	{
		Menu();
		Tap("play");
		Wait(0.5f);
		Assert.Null(Find("play"));
		Assert.Null(Find("menu"));
		// Single throws unless exactly one of bg0 to bg3 is active, so one background is chosen
		// per game.
		GameObject bg = Enumerable.Range(0, 4).Select(i => Find("bg" + i)).Single(b => b);
		Assert.Equal(new Vector3(5.625f / 5, 10f / 9, 1), bg.transform.localScale);
		Assert.NotNull(Find("level"));
		Assert.True(Shown("goalWalking0"));
	}

	[Fact]
	public void TutorialLeadsRoundTheGoalsThenGoodLuckStartsTheMatch()
	{
		Menu();
		Tap("play");
		Wait(0.5f);
		string[] hints = { "tutorialTop", "tutorialRight", "tutorialDown", "tutorialLeft" };
		// The hints come in the order top, right, down, left, and a goal on the hinted side moves
		// on to the next one.
		for (int side = 0; side < 4; side++)
		{
			Until(() => Shown(hints[side]), 2);
			Assert.True(Shown("TextMessage" + (side + 1)));
			// Only the hint for the current side may show.
			Assert.Single(hints, Shown);
			Score(side);
		}
		Until(() => !Find("tutorial"), 2);
		Assert.True(Shown("goodluck"));
		// While good luck shows the ring stays at 0; the whistle, pause button and chanting
		// follow, and only then does the ring start filling.
		Assert.Equal(0, Ring);
		Wait(2.1f);
		Assert.True(Playing("whistle"));
		Assert.True(Shown("pause"));
		Assert.True(Game.goodLuckShown);
		Wait(1.6f);
		Assert.True(Playing("chanting"));
		Assert.InRange(Ring, 0.1f, 0.3f);
		Assert.Equal(0, ScoreSystem.score);
	}

	[Fact]
	public void SkipEndsTheTutorialFromTheSecondGameOn()
	{
		// A full first game must end before skip is offered, so the second play tap is the one
		// tested.
		Match();
		TimeOut();
		Tap("play");
		Wait(0.5f);
		Tap("skip");
		Assert.Null(Find("tutorial"));
		Assert.False(Shown("skip"));
		Assert.True(Shown("goodluck"));
		Wait(2.5f);
		Assert.True(Game.goodLuckShown);
	}

	[Fact]
	public void SwipeKicksABallTowardsThatGoal()
	{
		Menu();
		Tap("play");
		Wait(0.5f);
		Player.Swipe("right");
		GameObject ball = Find("kickedBall(Clone)");
		// The tag is the side index that Controls gives the kick, here 1 for right.
		Assert.Equal("1", ball.tag);
		Assert.Contains(ball, Get<Controls>("Game").ballList);
		Assert.True(Playing("kick"));
		Wait(0.1f);
		// A tenth of a second later the ball is moving straight along x towards the right net,
		// with y still 0 to three decimals.
		Assert.True(ball.transform.position.x > 0.5f);
		Assert.Equal(0, ball.transform.position.y, 3);
	}

	[Fact]
	public void GoalScoresOneWithNetShakeSoundMessageStarsAndCheer()
	{
		Match();
		// Waiting for arrow1 to go makes a plain goal worth 1, unless a new arrow comes up during
		// the flight.
		Until(() => !Find("arrow1") && Open(1));
		Player.Swipe("right");
		Crowd crowd = Get<Crowd>("Crowd");
		bool Cheers(GameObject c) => c.GetComponent<SpriteRenderer>().sprite != c.GetComponent<CrowdAnimation>().sprites[0];
		bool right = false, left = false;
		// Over 36 steps the right-hand crowd must all cheer at once at some step, while no one on
		// the left ever cheers.
		for (int i = 0; i < 36; i++)
		{
			Engine.Step();
			right |= crowd.crowdRightList.All(Cheers);
			left |= crowd.crowdLeftList.Any(Cheers);
		}
		Assert.True(right && !left);
		// An arrow shown in the ball's flight would make it +5, as the bonus test checks.
		int points = Find("one(Clone)") ? 1 : 5;
		Assert.Equal(points, ScoreSystem.score);
		Assert.Equal("" + points, Get<ScoreSystem>("Game").scoreText.text);
		Assert.True(Playing("goal1") || Playing("goal2"));
		Assert.Equal("NET3", Get<SpriteRenderer>("NET1").sprite.name);
		Assert.Single(Enumerable.Range(0, 5), i => Shown("MN" + i));
		Assert.NotNull(Find("star(Clone)"));
		Assert.InRange(Ring, 0, 0.1f);
		// Two quick goals: the second cheer takes over from the first, so its frames still run 1, 2, 3, 0.
		Until(() => !Find("arrow1") && Open(1));
		Player.Swipe("right");
		Wait(0.03f);
		Player.Swipe("right");
		Until(() => !Find("kickedBall(Clone)"), 1);
		CrowdAnimation fan = crowd.crowdRightList[0].GetComponent<CrowdAnimation>();
		int Frame() => System.Array.IndexOf(fan.sprites, fan.GetComponent<SpriteRenderer>().sprite);
		// Each step the fan's frame either stays or moves on by one modulo 4, so a second cheer
		// that restarted the cycle would fail here.
		for (int i = 0, last = Frame(); i < 50; i++, last = Frame())
		{
			Engine.Step();
			Assert.Contains(Frame(), new[] { last, (last + 1) % 4 });
		}
	}

	[Fact]
	public void KeeperSaveCostsALifeWithFailSoundShakeAndMessage()
	{
		Match();
		// Blocked means a keeper sits within 0.01 of the top slot, so this kick is sure to be
		// saved.
		Until(() => Blocked(0));
		Player.Swipe("up");
		Until(() => Playing("fail"), 0.5f);
		// The camera is shaken 0.1 to one side, then is back at x 0 after 0.3 s.
		Assert.Equal(0.1f, Mathf.Abs(Find("Main Camera").transform.position.x), 3);
		Assert.Single(Enumerable.Range(0, 4), i => Shown("MK" + i));
		Wait(0.3f);
		Assert.Equal(0, Find("Main Camera").transform.position.x);
		Assert.Null(Find("life0"));
		Assert.Equal(2, ScoreSystem.lifeCounter);
		Assert.Equal(0, ScoreSystem.score);
		Wait(0.3f);
		Assert.Null(Find("kickedBall(Clone)"));
	}

	[Fact]
	public void KeepersSwapPlacesAndSpeedUpAsTheScoreGrows()
	{
		Match();
		GameObject[] keepers = Game.keeper;
		string tags = string.Concat(keepers.Select(k => k.tag));
		// First waits for a keeper to walk, then for the tags to change. The tags must stay a
		// permutation of 0123, with each keeper on its slot and turned to match: tag 1 sits at
		// (2.25, 0, 0) at 180 degrees.
		Until(() => keepers.Any(k => k.GetComponent<SpriteRenderer>().sprite.name == "goalWalking2"), 5);
		Until(() => string.Concat(keepers.Select(k => k.tag)) != tags, 5);
		Assert.Equal("0123", string.Concat(keepers.Select(k => k.tag).OrderBy(t => t)));
		foreach (GameObject k in keepers)
		{
			Assert.Equal(Slots[int.Parse(k.tag)], k.transform.position);
			Assert.Equal(new[] { 270, 180, 90, 0 }[int.Parse(k.tag)], k.transform.eulerAngles.z, 2);
		}
		float moveTime = Game.moveTime, timer = Controls.gameTimer;
		Assert.Equal(5, ArrowGoal(out _));
		// One step at each five points: 5, 10, 15, 20.
		Assert.Equal(moveTime - 0.05f * (ScoreSystem.score / 5), Game.moveTime, 4);
		while (ScoreSystem.score < 20) ArrowGoal(out _);
		// The shot timer loses a second at each five points: a score of 23 gives 23 / 5 = 4, so a
		// timer of 10 becomes 6. Plain goals inside ArrowGoal can leave the score off a multiple
		// of five.
		Assert.Equal(timer - ScoreSystem.score / 5, Controls.gameTimer);
	}

	[Fact]
	public void BonusArrowWigglesFadesUnderTheBallAndGivesFive()
	{
		Match();
		Until(() => ShownArrow() >= 0, 10);
		GameObject arrow = Find("arrow" + ShownArrow());
		Vector3 at = arrow.transform.position;
		// Within 12 steps the arrow must leave its spot at least once, which shows the wiggle.
		Assert.Contains(Enumerable.Range(0, 12).Select(_ => { Engine.Step(); return arrow.transform.position; }).ToList(), p => p != at);
		Assert.Equal(5, ArrowGoal(out int side));
		Assert.NotNull(Find("five(Clone)"));
		// Game.arrows still holds the faded arrow even though Find no longer sees it.
		Assert.True(Game.arrows[side].GetComponent<ArrowFadeOut>().isFaded);
		Assert.Null(Find("arrow" + side));
	}

	[Fact]
	public void ShotTimerRingFillsThenEndsTheGame()
	{
		Match();
		float ring = Ring;
		Wait(1);
		// The ring grows by 1 / gameTimer each second: with a timer of 10, one second adds 0.1,
		// checked to two decimals.
		Assert.Equal(ring + 1 / Controls.gameTimer, Ring, 2);
		TimeOut();
		Assert.True(Find("gameOver"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-12, Find("adLogic").transform.position.y);
	}

	[Fact]
	public void PauseFreezesThePlayAndResumeGoesOn()
	{
		Match();
		Tap("pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("transparent") && Shown("soccerSprite") && Shown("play"));
		Assert.True(Playing("mainmenu"));
		Assert.False(Playing("chanting"));
		float ring = Ring;
		Vector3[] at = Game.keeper.Select(k => k.transform.position).ToArray();
		// With time scale 0, a second of steps moves neither the ring nor any keeper.
		Wait(1);
		Assert.Equal(ring, Ring);
		Assert.Equal(at, Game.keeper.Select(k => k.transform.position));
		Tap("play");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("play"));
		Assert.True(Playing("chanting"));
		Assert.False(Playing("mainmenu"));
		Wait(0.5f);
		Assert.True(Ring > ring);
	}

	[Fact]
	public void BackKeyStopsTheShowingMessage()
	{
		Match();
		Until(() => !Find("arrow2") && Open(2));
		Player.Swipe("down");
		Wait(0.5f);
		// Single throws unless exactly one of the MN0 to MN4 messages is enabled after the goal.
		GameObject message = Enumerable.Range(0, 5).Select(i => Find("MN" + i)).Single(m => m.GetComponent<SpriteRenderer>().enabled);
		Vector3 scale = message.transform.localScale;
		Assert.True(Find("one(Clone)") || Find("five(Clone)"));
		// Holding escape for one frame removes the points popup and stops the message's scale
		// where it was.
		Engine.Hold(KeyCode.Escape);
		Engine.Step();
		Assert.False(Find("one(Clone)") || Find("five(Clone)"));
		Wait(0.1f);
		Assert.Equal(scale, message.transform.localScale);
	}

	[Fact]
	public void InTheTutorialASaveCostsNoLifeAndTheHintStays()
	{
		Menu();
		Tap("play");
		Wait(0.5f);
		// A save during the tutorial plays the fail sound but costs no life.
		Saved(0);
		Assert.True(Playing("fail"));
		Assert.Equal(3, ScoreSystem.lifeCounter);
		Assert.NotNull(Find("life0"));
		Assert.True(Shown("tutorialTop"));
		Assert.True(Game.shootedUp);
	}

	[Fact]
	public void ThreeSavesEndTheMatch()
	{
		Match();
		// Three saves use up all three lives and end the match, after which the counter is back at
		// three for the next game.
		for (int side = 0; side < 3; side++) Saved(side);
		Assert.Equal(3, ScoreSystem.lifeCounter);
		Assert.Null(Find("level"));
		Assert.True(Find("gameOver"));
	}
}
