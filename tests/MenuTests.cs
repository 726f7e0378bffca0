using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashFadesThenTheMenuAppears()
	{
		Wait(1);
		Assert.True(Shown("splash"));
		Assert.Null(Find("play"));
		Menu();
		Assert.Null(Find("splash"));
		Assert.True(Shown("play"));
	}

	[Fact]
	public void MenuIsLaidOutToTheScreenWithCrowdAndMusic()
	{
		Menu();
		Assert.Equal(4.64f, Find("NET0").transform.position.y, 2);
		Assert.Equal(-2.45f, Find("NET3").transform.position.x, 2);
		Assert.Equal(-1.9f, Find("play").transform.position.y, 2);
		Assert.Equal(2.19f, Find("pause").transform.position.x, 2);
		Crowd crowd = Get<Crowd>("Crowd");
		Assert.NotEmpty(crowd.crowdTopList);
		Assert.NotEmpty(crowd.crowdLeftList);
		Assert.NotNull(Find("flashLight(Clone)"));
		Assert.True(Playing("mainmenu"));
	}

	[Fact]
	public void SoundButtonMutesThenUnmutes()
	{
		Menu();
		Tap("sound");
		// While muted the button shows the sprite named fullVolume, and once sound is back on it
		// shows noVolume.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("fullVolume", Get<SpriteRenderer>("sound").sprite.name);
		Tap("sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("noVolume", Get<SpriteRenderer>("sound").sprite.name);
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		Menu();
		Tap("rate");
		Assert.Contains("Open URL: market://details?id=com.RensaTra.oneShotSoccer", output.ToString());
	}

	[Fact]
	public void LeaderboardSignsInShowsTheBoardAndReportsTheBest()
	{
		Menu();
		Tap("leaderBoard");
		Assert.Contains("connected to ur id on play services", output.ToString());
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: ", output.ToString());
		// No game has been played in a fresh scene, so the score reported as the best is 0.
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: reported 0", output.ToString());
	}

	[Fact]
	public void TournamentButtonShowsTheTournament()
	{
		Menu();
		Tap("appprixTournament");
		Assert.Contains("Tournament scores: ", output.ToString());
	}
}
