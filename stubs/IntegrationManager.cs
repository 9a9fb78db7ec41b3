// Stand-in for the ads, analytics and achievements services that sit on the "ad_manager" object:
// each call prints what was asked for. It shows no ad and never calls a reward callback.
using UnityEngine;

public class IntegrationManager : MonoBehaviour {

	public static IntegrationManager Instance;

	void Awake () {
		Instance = this;
	}

	public void SpecialRewardedAds () {
		print("Ads: rewarded video asked for");
	}

	public void ShowChartBoost_Interstitial () {
		print("Ads: interstitial asked for");
	}

	public void ShowUnity_SkipableVideo () {
		print("Ads: skippable video asked for");
	}

	public void GameCompletePanel () {
		print("Ads: game complete ad asked for");
	}

	public void UpdateAnalytics (string eventName) {
		print("Analytics: " + eventName);
	}

	void ShowBanner () {
		print("Ads: banner asked for");
	}

	void unlock_ach (int id) {
		print("Achievements: unlock " + id);
	}
}
