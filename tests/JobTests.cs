using UnityEngine;
using Xunit;

/// <summary>One short test for each job in JOBS.md, through the scripts as a scene joins them.</summary>
public class JobTests : SceneTest
{
	[Fact]
	public void Coins () {
		RocketHandler rocket = Rocket();
		GameObject coin = Obj("coin");
		coin.AddComponent<Points>();
		Enter(coin, rocket.gameObject);
		Assert.Equal("100", Text(rocket.CoinScore));
		Assert.True(coin == null);
	}
}
