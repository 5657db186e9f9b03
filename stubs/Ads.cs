// Stand-ins for the ad services (Unity Ads, Chartboost and the AdMob wrapper script), which are not
// rebuilt here: each prints the ad it would show.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>Ready unless a test says otherwise.</summary>
		public static bool ready = true;

		public static bool IsReady ()
		{
			return ready;
		}

		public static void Show ()
		{
			Console.WriteLine ("ad: Unity Ads");
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public string name;

		public static CBLocation locationFromName (string name)
		{
			return new CBLocation { name = name };
		}
	}

	public static class Chartboost
	{
		public static void showInterstitial (CBLocation location)
		{
			Console.WriteLine ("ad: Chartboost at " + location.name);
		}
	}
}

/// <summary>On the object tagged "Admob".</summary>
public class AdmobAds : MonoBehaviour
{
	public void ShowInterstitial ()
	{
		Console.WriteLine ("ad: AdMob");
	}
}
