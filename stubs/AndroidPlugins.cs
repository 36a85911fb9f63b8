// Stand-ins for two Android plug-ins: the AdMob ad service (AdMobAndroid, AdMobAndroidManager and
// their enums), whose ad network fills every request, and Etcetera's device toast (EtceteraAndroid).
// Each call prints a line of what it does.
using System;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroidManager {
    public static Action interstitialReceivedAdEvent;
    public static Action<string> interstitialFailedToReceiveAdEvent;
}

public static class AdMobAndroid {
    public static void init(string unitId) => Console.WriteLine("ads: init " + unitId);

    public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) =>
        Console.WriteLine("ads: banner " + type + " at " + placement);

    public static void destroyBanner() => Console.WriteLine("ads: banner destroyed");

    public static void requestInterstital(string unitId) {
        Console.WriteLine("ads: interstitial requested for " + unitId);
        AdMobAndroidManager.interstitialReceivedAdEvent?.Invoke();
    }

    public static void displayInterstital() => Console.WriteLine("ads: interstitial shown");
}

public static class EtceteraAndroid {
    public static void showToast(string text, bool useShortDuration) => Console.WriteLine("toast: " + text);
}
