/*
 * Caches, per ad type, each network's availability from AdsInterop.OnStatusChanged once
 * StaticAwake has subscribed, and re-raises it through OnAdEvent. A type counts as ready when any
 * network last reported true; GetAdReady creates an empty map on first request, so an unseen type
 * reads as not ready.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBTAVEL.ADS
{
	public static class AdEventsListener
	{
		public static Action<string, AdType, bool> OnAdEvent;

		private static readonly Dictionary<AdType, Dictionary<string, bool>> ad_status = new Dictionary<AdType, Dictionary<string, bool>>();

		public static void StaticAwake()
		{
			AdsInterop.OnStatusChanged += AdEvent;
		}

		private static void AdEvent(AdType type, string net, bool available)
		{
			var net_status = GetAdReady(type);
			net_status[net] = available;
			if (OnAdEvent != null)
				OnAdEvent(net, type, available);
		}

		public static bool GetSrcReady(AdType type)
		{
			var net_status = GetAdReady(type);
			return net_status.ContainsValue(true);
		}

		public static Dictionary<string, bool> GetAdReady(AdType type)
		{
			Dictionary<string, bool> ready;
			if (ad_status.TryGetValue(type, out ready))
			{
				return ready;
			}
			ready = new Dictionary<string, bool>();
			ad_status.Add(type, ready);
			return ready;
		}
	}
}
