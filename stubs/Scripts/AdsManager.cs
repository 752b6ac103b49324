// Stand-in for the ad service: keeps which ads show and prints each call; its rewarded video is a
// test video that always completes and hands the reward to the screen that asked for it.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public bool banner, bannerLarge, largeNative, interstitial;

	static void Say(string what)
	{
		Engine.Print("[ads] " + what);
	}

	public void showBanner() { banner = true; Say("banner shown"); }
	public void hideBanner() { banner = false; Say("banner hidden"); }
	public void showBannerLarge() { bannerLarge = true; Say("large banner shown"); }
	public void hideBannerLarge() { bannerLarge = false; Say("large banner hidden"); }
	public void hideLargeNativeAd() { largeNative = false; Say("large native ad hidden"); }
	public void ShowInterstitail() { interstitial = true; Say("interstitial shown"); }
	public void HideAdmobInterstitial() { interstitial = false; Say("interstitial hidden"); }
	public void showHeyzapUnity() { interstitial = true; Say("pop-up ad shown"); }
	public void showUnityAdmob() { interstitial = true; Say("video ad shown"); }

	public void Show_Rewarded_Unity_Else_Admob()
	{
		Say("rewarded video completed");
		if (Store_Manager.isStoreVideo)
		{
			Store_Manager.st_manager.grant_reward();
		}
		else
		{
			Game_Manager.instance.grant_Reward_InGamePlay();
		}
	}
}
