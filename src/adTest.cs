using UnityEngine;

/// <summary>
/// Subscribes to interstitial load results, then shows a bottom banner and requests one
/// interstitial; a removed ad kind (delBanners, delInter) is not shown.
/// </summary>
public class adTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Handlers are attached before the request so the first result is not missed.
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += failed;
		
		AdMobAndroidManager.interstitialReceivedAdEvent += succes;
		AdMobAndroid.init("YOUR_ADMOB_BANNER_UNIT_ID");
		if (PlayerPrefs.GetInt("delBanners") != 1)
			AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		
	}
	
	void Update () {
	}
	void failed(string err){
		// Every failed load asks again, so requests repeat until one succeeds.
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
	}
	
	void succes(){
		// Shows the interstitial as soon as it loads, unless fullscreen ads were removed.
		if (PlayerPrefs.GetInt("delInter") != 1)
			AdMobAndroid.displayInterstital();
	}

	void OnDestroy(){
		// The events are static, so a reloaded scene would otherwise keep this object's handlers.
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= failed;
		AdMobAndroidManager.interstitialReceivedAdEvent -= succes;
	}
}
