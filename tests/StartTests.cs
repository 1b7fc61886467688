/*
 * Checks that ManagerGoogle, started by AwakeStatic.AwakeAll, waits for an ad network to appear
 * and then reports four ad events, with both ad types ready. A second AwakeAll adds no events,
 * runs the class marked true once in total, and runs the class marked false twice.
 */
using System;
using AdNetwork;
using OBTAVEL;
using OBTAVEL.ADS;
using UnityEngine;
using Xunit;

public class StartTests
{
	static class AwakeOnReturn
	{
		internal static int count;

		[AwakeStatic(true)]
		static void StaticAwake() { count++; }
	}

	static class AwakeNeverReporting
	{
		internal static int count;

		[AwakeStatic(false)]
		static void StaticAwake() { count++; }
	}

	// The only test that calls AwakeAll, since ManagerGoogle wakes once a process.
	[Fact]
	public void AwakeAllStartsManagerGoogleWhichInitialisesTheNetworkOnceItRegisters()
	{
		Application.isMobilePlatform = true;
		ManagerGoogle.SetAdsEnabled(true);
		AdsInterop.manager = null;
		var events = 0;
		Action<string, AdType, bool> on_event = (net, type, available) => events++;
		AdEventsListener.OnAdEvent += on_event;

		AwakeStatic.AwakeAll();
		World.Frames(1);
		new AdNetworkStandIn();
		World.Frames(1);
		Assert.Equal(0, events);
		World.Frames(1);
		Assert.Equal(4, events);
		Assert.True(ManagerGoogle.IsInterstitialReady());
		Assert.True(ManagerGoogle.IsRewardedReady());

		// After the second AwakeAll, four frames still bring no new events.
		AwakeStatic.AwakeAll();
		World.Frames(4);
		Assert.Equal(4, events);
		Assert.Equal(1, AwakeOnReturn.count);
		Assert.Equal(2, AwakeNeverReporting.count);
		// The event is static, so a handler left attached would keep counting in later tests.
		AdEventsListener.OnAdEvent -= on_event;
	}
}
