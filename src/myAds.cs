/*
 * Keeps ads running across scene loads: on start it shows a Chartboost interstitial and sets up
 * auto-cached Appodeal interstitial and rewarded video ads, then shows an Appodeal ad every 120
 * real seconds, and each finished rewarded video raises the saved "unblock" count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ChartboostSDK;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class myAds : MonoBehaviour, IRewardedVideoAdListener {
	public string appKey; // You should use your app ID from Appodeal dashboard

	void Start() {
		Chartboost.setAutoCacheAds(true);
		Chartboost.showInterstitial(CBLocation.HomeScreen);
		Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO); // Please add interstitial ads and rewarded video ads types used in your project  
        	Appodeal.setAutoCache(Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO,true);
        	Appodeal.setRewardedVideoCallbacks(this);

		DontDestroyOnLoad(gameObject);

		StartCoroutine(AdTimer());
	}

	IEnumerator AdTimer(){
        // The realtime wait ignores Time.timeScale, so pausing the game does not delay ads.
        yield return new WaitForSecondsRealtime(120);
        ShowAds();
        StartCoroutine(AdTimer());
    }

    void ShowAds() {
        Appodeal.show(Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO); 
    }

    public static void showAdUnblock () {
	    Appodeal.show(Appodeal.REWARDED_VIDEO);
    }

    public void onRewardedVideoLoaded() {
    }

    public void onRewardedVideoFailedToLoad() {
    }

    public void onRewardedVideoShown() {
    }

    public void onRewardedVideoClosed() {
    }

    public void onRewardedVideoFinished(int amount, string name) {
      // With no saved key the default 8 is used, so the first reward stores 16 and each later one
      // adds 8.
      PlayerPrefs.SetInt("unblock", PlayerPrefs.GetInt("unblock", 8)+8);
    }
}
