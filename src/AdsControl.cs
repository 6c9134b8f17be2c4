/*
 * Forwards UI ad calls to the AdsManager singleton. For a rewarded video, a coroutine waits until
 * the ad closes, then adds BonusReward to the "Coin" value in PlayerPrefs if a reward was granted.
 */
using UnityEngine;
using System.Collections;
public class AdsControl : MonoBehaviour {

	public int BonusReward = 100;
	void Start () {
	}

	public void ShowBanner()
	{
		AdsManager.instance.RequestBanner ();
	}

	public void HideBanner()
	{
		AdsManager.instance.HideBanner ();
	}

	public void ShowInterstitial()
	{
		AdsManager.instance.ShowInterstitial ();
	}

	public void ShowRewads()
	{
		if (AdsManager.instance.ShowReward ()) {
			StartCoroutine ("ProcessReward");
		}
	}

	IEnumerator ProcessReward()
	{
		// The manager's close handler clears this flag, so the coroutine checks it once per frame
		// until the video is dismissed.
		while(AdsManager.instance.rewardInShow)
		{
			yield return null;
		}
		if (AdsManager.instance.rewardGet) {
			// With 250 stored coins and BonusReward 100, this stores 350.
			PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") + BonusReward);
		}
	}

	public void ShowContinueRewads()
    {
        if (AdsManager.instance.ShowReward())
        {
            StartCoroutine("ProcessContinueReward");
        }
    }

    IEnumerator ProcessContinueReward()
    {
        while (AdsManager.instance.rewardInShow)
        {
            yield return null;
        }
        if (AdsManager.instance.rewardGet)
        {
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
