/*
 * Sets up the ad, Facebook and Play Games SDKs on wake, then serves rewarded video and
 * interstitial ads through static methods any script can call. Awake fetches a rewarded video and
 * Start fetches an interstitial, so each can be cached before its first show, and each show is
 * followed by another fetch. ShowAds attaches the shared listener before showing. That listener
 * shows a message in Vietnamese or English by system language and, after a completed view, adds
 * the reward to the GameManager totals.
 */
using UnityEngine;
using Heyzap;

using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

using UnityEngine.Purchasing;
using Facebook.Unity;

public class AdsVideoController : MonoBehaviour {
	/// <summary>
	/// Kept static so the static ShowAds can attach it. Each of the two checks compares the state
	/// string, so any other state does nothing.
	/// </summary>
	static HZIncentivizedAd.AdDisplayListener listener = delegate(string state, string tag)
	{
		if (state.Equals("incentivized_result_complete"))
		{
			if (Application.systemLanguage == SystemLanguage.Vietnamese) {
				MNPopup popup = new MNPopup ("Chúc mừng!", "Chúc mừng bạn đã nhận quà thành công!");
				popup.AddAction ("Ok", delegate { });

				popup.AddDismissListener (delegate {});

				popup.Show ();
			} else {
				MNPopup popup = new MNPopup ("Congratulations!", "The Gift has been received successfully!");
				popup.AddAction ("Ok", delegate { });

				popup.AddDismissListener (delegate {});

				popup.Show ();
			}
			// BonusGift picks the reward. 0 gives coins stepped by key_stage in bands of ten:
			// key_stage 25 fails the checks for below 10 and below 20, so it gets 4500. 1 gives 10
			// diamonds, and any other value grants nothing beyond the popup.
			if (GameManager.BonusGift == 0) {
				if (GameManager.key_stage < 10) {
					GameManager.totalCoin += 2500;
				} else if (GameManager.key_stage < 20) {
					GameManager.totalCoin += 3500;
				} else if (GameManager.key_stage < 30) {
					GameManager.totalCoin += 4500;
				} else if (GameManager.key_stage < 40) {
					GameManager.totalCoin += 6000;
				} else {
					GameManager.totalCoin += 8000;
				}
			} else if (GameManager.BonusGift == 1) {
				GameManager.totalDiamon += 10;
			}
		}
		if (state.Equals("incentivized_result_incomplete"))
		{
			if (Application.systemLanguage == SystemLanguage.Vietnamese) {
				MNPopup popup = new MNPopup ("Lỗi!", "Không hoàn thành Video! Xin thử lại");
				popup.AddAction ("Ok", delegate { });

				popup.AddDismissListener (delegate {});

				popup.Show ();
			}	else {
				MNPopup popup = new MNPopup ("Opps", "Not completed Ads! Please try again!");
				popup.AddAction ("Ok", delegate { });

				popup.AddDismissListener (delegate {});

				popup.Show ();
			}
		}
	};

	void Awake()
	{
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.Fetch ();

		// FB.Init runs only when the SDK is not yet up, and InitCallback then sends the activation
		// event. Otherwise the event is sent here directly.
		if (!FB.IsInitialized) {
			// Initialize the Facebook SDK
			FB.Init(InitCallback, OnHideUnity);
		} else {
			// Already initialized, signal an app activation App Event
			FB.ActivateApp();
		}

		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().Build ();
		PlayGamesPlatform.InitializeInstance (config);

		PlayGamesPlatform.DebugLogEnabled = true;

		PlayGamesPlatform.Activate ();
	}

	// Use this for initialization
	void Start () {
		RequestInterstitial ();
	}

	void OnHideUnity(bool isGameShown)
	{
	}
	private void InitCallback ()
	{
		if (FB.IsInitialized) {
			// Signal an app activation App Event
			FB.ActivateApp();
		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	public static void LoadVideoAds() 
	{
		HZIncentivizedAd.Fetch ();
	}

	public static void RequestInterstitial()
	{
		HZInterstitialAd.Fetch ();
	}

	public static void ShowAdFull()
	{
		HZInterstitialAd.Show ();
		HZInterstitialAd.Fetch ();
	}

    public static void ShowAds()
	{
		// With no video cached, the player sees the same popup as for an unfinished view. A fetch
		// is started in both branches so a later call can succeed.
		if (HZIncentivizedAd.IsAvailable ()) {
			HZIncentivizedAd.SetDisplayListener (listener);
			HZIncentivizedAd.Show ();

			LoadVideoAds ();
		} else {

			if (Application.systemLanguage == SystemLanguage.Vietnamese) {
				MNPopup popup = new MNPopup ("Lỗi!", "Không hoàn thành Video! Xin thử lại");
				popup.AddAction ("Ok", delegate { });

				popup.AddDismissListener (delegate {});

				popup.Show ();
			} else {
				MNPopup popup = new MNPopup ("Opps", "Not completed Ads! Please try again!");
				popup.AddAction ("Ok", delegate { });

				popup.AddDismissListener (delegate {});

				popup.Show ();
			}
			
			LoadVideoAds ();
		}
	}
}
