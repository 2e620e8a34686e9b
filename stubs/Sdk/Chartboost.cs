// Stand-in for the Chartboost plugin (ChartboostSDK): an interstitial is cached at once per location and
// "shown" as one printed line, which uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		private static readonly Dictionary<string, CBLocation> locations = new Dictionary<string, CBLocation>();
		private readonly string name;
		private CBLocation(string name) { this.name = name; }

		public static CBLocation locationFromName(string name)
		{
			CBLocation l;
			if (!locations.TryGetValue(name, out l)) locations[name] = l = new CBLocation(name);
			return l;
		}

		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		private static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		internal static void ResetStandIn() { cached.Clear(); }

		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

		public static void cacheInterstitial(CBLocation location) { cached.Add(location); }

		public static void showInterstitial(CBLocation location)
		{
			if (cached.Remove(location)) Debug.Log("[Chartboost] interstitial at " + location + " shown and closed");
			else Debug.Log("[Chartboost] no interstitial cached at " + location);
		}
	}
}
