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
}
