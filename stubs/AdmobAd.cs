// Stand-in for the AdMob ad plugin: it shows no ad and contacts nothing, it only says what it was asked.
using System;

public class AdmobAd {
	static readonly AdmobAd instance = new AdmobAd ();

	public static AdmobAd Instance () { return instance; }

	public void LoadInterstitialAd (bool hiddenUntilShown) { Console.WriteLine ("ad: interstitial loaded"); }

	public void ShowInterstitialAd () { Console.WriteLine ("ad: interstitial shown"); }
}
