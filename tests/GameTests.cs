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
		for (int side = 0; side < 4; side++)
		{
			Until(() => Shown(hints[side]), 2);
			Assert.True(Shown("TextMessage" + (side + 1)));
			Assert.Single(hints, Shown);
			Score(side);
		}
		Until(() => !Find("tutorial"), 2);
		Assert.True(Shown("goodluck"));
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
		Assert.Equal("1", ball.tag);
		Assert.Contains(ball, Get<Controls>("Game").ballList);
		Assert.True(Playing("kick"));
		Wait(0.1f);
		Assert.True(ball.transform.position.x > 0.5f);
		Assert.Equal(0, ball.transform.position.y, 3);
	}

	[Fact]
	public void GoalScoresOneWithNetShakeSoundMessageStarsAndCheer()
	{
		Match();
		Until(() => !Find("arrow1") && Open(1));
		Wait(3);
		Player.Swipe("right");
		Wait(0.6f);
		Assert.Equal(1, ScoreSystem.score);
		Assert.Equal("1", Get<ScoreSystem>("Game").scoreText.text);
		Assert.True(Playing("goal1") || Playing("goal2"));
		Assert.Equal("NET3", Get<SpriteRenderer>("NET1").sprite.name);
		Assert.Single(Enumerable.Range(0, 5), i => Shown("MN" + i));
		Assert.NotNull(Find("one(Clone)"));
		Assert.NotNull(Find("star(Clone)"));
		Assert.Contains(Get<Crowd>("Crowd").crowdRightList, c => c.GetComponent<SpriteRenderer>().sprite.name != "crowd30" && c.GetComponent<SpriteRenderer>().sprite.name != "crowd40");
		Assert.InRange(Ring, 0, 0.1f);
	}
}
