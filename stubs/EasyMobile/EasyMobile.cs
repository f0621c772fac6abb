// Stand-in for EasyMobile's billing and ad services (not its code, and no store or ad network).
// Billing answers unpaid: nothing is owned, a purchase fails and a restore finds nothing. Only a
// test's own call can mark a product paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyMobile
{
	public class IAPProduct
	{
		public string Name;
	}

	public static class IAPManager
	{
		static readonly HashSet<string> owned = new HashSet<string> ();
		public static event Action<IAPProduct> PurchaseCompleted, PurchaseFailed;
		public static event Action RestoreCompleted, RestoreFailed;

		static IAPManager () => Host.Resetting += owned.Clear;

		/// <summary>For tests alone: the store's answer once the product is paid.</summary>
		internal static void MarkPaidForTest (string productName) => owned.Add (productName);

		public static bool IsInitialized () => true;
		public static bool IsProductOwned (string productName) => owned.Contains (productName);

		public static void Purchase (string productName)
		{
			var product = new IAPProduct { Name = productName };
			if (owned.Contains (productName)) PurchaseCompleted?.Invoke (product);
			else PurchaseFailed?.Invoke (product);
		}

		public static void RestorePurchases () => RestoreCompleted?.Invoke ();
	}

	public enum InterstitialAdNetwork { None }
	public enum AdLocation { Default }

	/// <summary>An interstitial ad is always ready; showing one counts it and completes at once.</summary>
	public static class AdManager
	{
		public static int InterstitialAdsShown { get; private set; }
		public static event Action<InterstitialAdNetwork, AdLocation> InterstitialAdCompleted;

		static AdManager () => Host.Resetting += () => InterstitialAdsShown = 0;

		public static bool IsInterstitialAdReady () => true;

		public static void ShowInterstitialAd ()
		{
			InterstitialAdsShown++;
			Debug.Log ("Interstitial ad shown");
			InterstitialAdCompleted?.Invoke (InterstitialAdNetwork.None, AdLocation.Default);
		}
	}
}
