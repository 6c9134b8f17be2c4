// The engine's part: creates the ads classes as a scene holds them, runs the frames and presses the buttons.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class Host
{
	readonly string[] ids;
	readonly AdsControl control = new();

	/// <summary>
	/// Load reads ids in the order app, banner, interstitial, reward, so fewer than four arguments
	/// throws IndexOutOfRangeException there.
	/// </summary>
	public Host(params string[] ids)
	{
		this.ids = ids;
		Load();
		// A behaviour's first frame only calls its Start, so each new behaviour's Start runs here,
		// before any command.
		MonoBehaviour.RunFrame();
	}

	void Load()
	{
		new AdsManager { appID = ids[0], bannerID = ids[1], interstitialID = ids[2], rewardID = ids[3] };
	}

	public string Do(string command)
	{
		switch (command)
		{
			case "banner": control.ShowBanner(); break;
			case "hide": control.HideBanner(); break;
			case "interstitial": control.ShowInterstitial(); break;
			case "reward": control.ShowRewads(); break;
			case "continue": control.ShowContinueRewads(); break;
			case "watch": FullScreenAd.Close(true); break;
			case "close": FullScreenAd.Close(false); break;
			case "load": Load(); break;
		}
		// Every command, even an unknown one or an empty line, is followed by one frame, so Update
		// and coroutines can react before the state is read.
		MonoBehaviour.RunFrame();
		var ads = AdsManager.instance;
		return $"rewardInShow={ads.rewardInShow} rewardGet={ads.rewardGet} isInterstitialReady={ads.isInterstitialReady} isRewardReady={ads.isRewardReady} coins={PlayerPrefs.GetInt("Coin")}";
	}

	static void Main(string[] args)
	{
		var host = new Host(args);
		for (string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(host.Do(line.Trim()));
	}
}
