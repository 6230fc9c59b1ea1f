// Stand-in for the AdMob ad package that game.cs calls. A plain ad stand-in: it prints each request
// and shows no ad.
using System;

public class AdmobAd {
	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() {
		return instance;
	}

	public void LoadInterstitialAd(bool hide) {
		Console.WriteLine("AdmobAd: interstitial ad requested (hide: " + hide + ")");
	}

	public void ShowInterstitialAd() {
		Console.WriteLine("AdmobAd: interstitial ad shown");
	}
}
