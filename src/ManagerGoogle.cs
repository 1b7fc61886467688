/*
 * Holds ManagerGoogle's shared state and wiring: the static constructor reads the persisted
 * enabled flag, on editor and mobile only, and hooks the close, complete and enabled handlers onto
 * ADS.AdsInterop before any other member runs. StaticAwake schedules Init half a second later, and
 * Init retries every second until AdsInterop.manager exists, then initialises ads with the current
 * flag. The public events only forward subscriptions to AdsInterop. Rewarded callbacks are kept in
 * two combined delegates that the complete and close handlers run and clear.
 */
using System;

using UnityEngine;
using OBTAVEL;

using ADS = OBTAVEL.ADS;

public static partial class ManagerGoogle
{
    /// <summary>
    /// Combined delegates of every caller waiting on the current rewarded video; each handler
    /// clears both after running, so only one of the pair runs for a given video.
    /// </summary>
    private static Action on_rewarded_successful;
    private static Action on_rewarded_fail;

    public static event Action<bool> OnAdsEnabled
    {
        add { ADS.AdsInterop.OnAdsEnabled += value; }
        remove { ADS.AdsInterop.OnAdsEnabled -= value; }
    }
    public static event Action OnInterstitialShown
    {
        add { ADS.AdsInterop.OnInterstitialShown += value; }
        remove { ADS.AdsInterop.OnInterstitialShown -= value; }
    }

    public static event Action OnInterstitialClosed
    {
        add { ADS.AdsInterop.OnInterstitialClosed += value; }
        remove { ADS.AdsInterop.OnInterstitialClosed -= value; }
    }

    /// <summary>
    /// Time.time of the last interstitial shown; the gap to the next one counts from it.
    /// </summary>
    static float last_interstitial_time = 0;
    public static event Action OnRewardedShown
    {
        add { ADS.AdsInterop.OnRewardedShown += value; }
        remove { ADS.AdsInterop.OnRewardedShown -= value; }
    }

    public static event Action OnRewardedClosed
    {
        add { ADS.AdsInterop.OnRewardedClosed += value; }
        remove { ADS.AdsInterop.OnRewardedClosed -= value; }
    }

    public static event Action OnRewardedComplete
    {
        add { ADS.AdsInterop.OnRewardedCompleted += value; }
        remove { ADS.AdsInterop.OnRewardedCompleted -= value; }
    }

	static float interstitial_time { get { return OBTAVELSettings.settings.ads_interstitial_delay; } }

	public static ADS.Core.NativeBannerAdLifecycle native_banner_lifecycle { get; internal set; }
	public static ADS.Core.SmallBannerAdLifecycle small_banner_lifecycle { get; internal set; }

    /// <summary>
    /// Time.time of the last rewarded video shown.
    /// </summary>
    static float last_rewarded_time = 0;

    static float rewarded_time { get { return OBTAVELSettings.settings.ads_rewarded_vidoe_delay; } }

	private const string purchased_data_pref = "AdmobDisabled";

    /// <summary>
    /// True unless the PlayerPrefs key holds a non-zero value; off editor and mobile the stored
    /// flag is not read and this stays true.
    /// </summary>
    static bool ads_enabled = true;

    static ManagerGoogle()
    {
		if (Application.isEditor || Application.isMobilePlatform)
		{
            ads_enabled = PlayerPrefs.GetInt(purchased_data_pref, 0) == 0;
		}
		ADS.AdsInterop.OnInterstitialClosed += InterstitialClosed;
		ADS.AdsInterop.OnRewardedClosed += RewardedClosed;
		ADS.AdsInterop.OnRewardedCompleted += RewardedComplete;
		ADS.AdsInterop.OnAdsEnabled += OnAdsEnabledChanged;

		ADS.AdEventsListener.StaticAwake();
	}

	[AwakeStatic(false)]
    public static void StaticAwake()
    {
        AwakeStatic.Done(typeof(ManagerGoogle));
		DelayedCallHandler.DelayedCall(Init, 0.5f);
    }

    private static void Init()
    {
        if (ADS.AdsInterop.manager == null)
        {
            DelayedCallHandler.DelayedCall(Init, 1f);
            return;
        }
        LogMessage("Initializing");

        ADS.AdsInterop.InitialiseAds(IsAdmobEnabled());
    }

	internal static void LogMessage(string message)
	{
		if (OBTAVELSettings.settings.manager_google_debug)
			Debug.Log("ManagerGoogle Ads\t" + message);
	}

    static void InterstitialClosed()
    {
        LogMessage("InterstitialClosed");
        // The timer restarts only when AdsInterop flags an interstitial as shown, so a close
        // arriving with no interstitial flagged leaves the delay untouched.
        if (ADS.AdsInterop.interstitial_shown)
        {
			ResetLastInterstitialTime();
        }
    }

    static void RewardedComplete()
    {
        LogMessage("RewardedVideoComplete");
        if (on_rewarded_successful != null)
        {
            on_rewarded_successful();
            on_rewarded_successful = null;
        }
        on_rewarded_fail = null;
    }

    static void RewardedClosed()
    {
        LogMessage("RewardedVideoClosed");
		if (ADS.AdsInterop.rewarded_shown)
		{
			// A finished rewarded video restarts the interstitial delay as well, so an
			// interstitial cannot follow it before the full interstitial delay.
			ResetLastInterstitialTime();
			ResetLastRewardedTime();
		}

        // Fail runs a frame later: a completion raised in the meantime clears on_rewarded_fail, so
        // a watched video reports success rather than failure.
        NextFrameCall.Add(RewardedFailDelayed);
    }

    private static void RewardedFailDelayed()
    {
        if (on_rewarded_fail != null)
        {
            on_rewarded_fail();
            on_rewarded_fail = null;
        }
        on_rewarded_successful = null;
    }

    public static void SetAdsEnabled(bool param)
	{
        ADS.AdsInterop.EnableAds(param);
	}

    private static void OnAdsEnabledChanged(bool param)
    {
        LogMessage("Ads enable changed to " + param);

        // The flag and its persisted copy change only here, when AdsInterop raises OnAdsEnabled
        // after SetAdsEnabled; 1 in the key means disabled.
        ads_enabled = param;
        PlayerPrefs.SetInt(purchased_data_pref, ads_enabled ? 0 : 1);
        NextFrameCall.SavePrefs();
    }

    public static bool GetBannerVisible()
	{
		return small_banner_lifecycle != null && small_banner_lifecycle.IsVisible();
    }

    public static bool IsAdmobEnabled()
    {
        return ads_enabled;
    }
}
