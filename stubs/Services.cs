// Stand-ins for the game's outside services. None of them reaches a server; each prints what it
// was asked:
// - ConsoliAds: the ad plug-in (banner, interstitials) and its settings.
// - GSF_InAppController: the in-app billing. Nothing can be bought or restored here: it answers unpaid.
// - NPBinding.Utility.RateMyApp: the store's review prompt.
// - GameAnalyticsSDK.GameAnalytics: the analytics SDK's progression events.
// - PlayerPrefsX: a helper that keeps a bool in PlayerPrefs as 1 or 0.
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds ();
	public bool hideAds;
	public string supportEmail = "support@example.com";
	public string productName = "Snow Machines";
	public string bundleVersion = "1.0";
	public string platform = "Android";

	public void HideBanner ()
	{
		Debug.Log ("ads: HideBanner");
	}

	public void ShowInterstitial (int sceneIndex)
	{
		Debug.Log ("ads: ShowInterstitial(" + sceneIndex + ")");
	}
}

public class GSF_InAppController
{
	public static readonly GSF_InAppController Instance = new GSF_InAppController ();

	public void BuyInAppProduct (int productIndex)
	{
		Debug.Log ("billing: BuyInAppProduct(" + productIndex + "): not paid");
	}

	public void RestorePurchases ()
	{
		Debug.Log ("billing: RestorePurchases: nothing paid to restore");
	}
}

public static class NPBinding
{
	public static readonly UtilityBinding Utility = new UtilityBinding ();

	public class UtilityBinding
	{
		public readonly RateMyAppBinding RateMyApp = new RateMyAppBinding ();
	}

	public class RateMyAppBinding
	{
		public void AskForReviewNow ()
		{
			Debug.Log ("rating: AskForReviewNow");
		}
	}
}

public static class PlayerPrefsX
{
	public static bool GetBool (string name)
	{
		return PlayerPrefs.GetInt (name, 0) == 1;
	}
}

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Start, Complete }

	public static class GameAnalytics
	{
		public static void NewProgressionEvent (GAProgressionStatus progressionStatus, string progression01)
		{
			Debug.Log ("analytics: " + progressionStatus + " " + progression01);
		}
	}
}
