/*
 * Drives Host through its text commands and checks the state line, with its names stripped so only
 * values remain, together with all console output captured in a StringWriter. The constructor
 * clears the static manager and the coins, then builds a Host whose first frame runs the new
 * manager's Start.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// AdsManager.instance and RewardBasedVideoAd.Instance are static: the tests share one class and run one after another.
public class AdsTests
{
	readonly StringWriter output = new();
	Host host;

	public AdsTests()
	{
		// Redirected before the Host exists, so the line printed at setup is captured too.
		Console.SetOut(output);
		Start("int", "rew");
	}

	void Start(string interstitialID, string rewardID)
	{
		AdsManager.instance = null;
		PlayerPrefs.SetInt("Coin", 0);
		host = new Host("app", "ban", interstitialID, rewardID);
	}

	// The state line's values: rewardInShow rewardGet isInterstitialReady isRewardReady coins
	string Do(string command) => Regex.Replace(host.Do(command), @"\w+=", "");

	[Fact]
	public void OnlyTheFirstManagerSetsUp()
	{
		var first = AdsManager.instance;
		Assert.Equal("False False True True 0", Do("load"));
		Assert.Same(first, AdsManager.instance);
		Assert.Equal("initialized app\n", output.ToString());
	}

	[Fact]
	public void BannerIsReplacedAndHidden()
	{
		Do("hide");
		Do("banner");
		Do("banner");
		Do("hide");
		Assert.Equal("initialized app\nbanner ban shown at Bottom\nbanner ban hidden\nbanner ban shown at Bottom\nbanner ban hidden\n", output.ToString());
	}

	[Fact]
	public void EachClosedInterstitialIsReplaced()
	{
		for (int i = 0; i < 2; i++)
		{
			Assert.Equal("False False False True 0", Do("interstitial"));
			Assert.Equal("False False True True 0", Do("close"));
		}
		Assert.EndsWith("InterstitialAd int shown\nInterstitialAd int shown\n", output.ToString());
	}

	[Fact]
	public void RewardIsFinalOnlyOnceClosedAndCountsOnlyForItsVideo()
	{
		Do("reward");
		Assert.Equal("False False True True 0", Do("close"));
		// Show clears the loaded ad, so isRewardReady is False while the video is up; watching
		// adds 100 coins, and the next state shows a reward ready again.
		Assert.Equal("True False True False 0", Do("reward"));
		Assert.Equal("False True True True 100", Do("watch"));
		Assert.Equal("True False True False 100", Do("reward"));
		Assert.Equal("True False True False 100", Do("reward"));
		Assert.Equal("False True True True 200", Do("watch"));
	}

	[Fact]
	public void ContinueVideoWaitsForItsClose()
	{
		Assert.Equal("True False True False 0", Do("continue"));
		Assert.Equal("False True True True 0", Do("watch"));
	}

	[Fact]
	public void NothingShowsOrWaitsWithoutALoadedAd()
	{
		// Empty unit ids leave every full-screen ad unloaded in the stub.
		Start("", "");
		Do("interstitial");
		Assert.Equal("False False False False 0", Do("reward"));
		Assert.DoesNotContain("shown", output.ToString());
	}
}
