/*
 * Public ad entry points of ManagerGoogle: banner and native queries and show or hide calls go to
 * the two lifecycle objects, while interstitial and rewarded calls go to ADS.AdsInterop, gated by
 * per-format delays measured with Time.time and, for interstitials, by ads being enabled. The
 * delay timestamps and rewarded callbacks live in the other part of the class, whose close and
 * complete handlers reset the timestamps and run the stored callbacks. When a full-screen show is
 * refused, its close is queued through NextFrameCall so close handling still runs on a later
 * frame. Getters fall back to a 320x50 bottom banner when no lifecycle exists.
 */
using System;

using UnityEngine;
using OBTAVEL;

using ADS = OBTAVEL.ADS;
using AdType = OBTAVEL.ADS.AdType;

public static partial class ManagerGoogle
{
	#region STATIC_ADS_MANAGER
	[Obsolete("Use SetAdsEnabled instead.")]
	public static void DisableAdmob()
    {
        SetAdsEnabled(false);
    }

	[Obsolete("Use SetAdsEnabled instead.")]
	public static void EnableAdmob()
    {
        SetAdsEnabled(true);
    }

	/// <summary>
	/// Returns zero unless the small banner is visible and ads are enabled; in the editor the size
	/// comes from AdUtils for the current screen instead of ConvertToPixels.
	/// </summary>
	public static Vector2 GetBannerSizeInPX()
	{
        if (GetBannerVisible() && IsAdmobEnabled())
		{
            if (Application.isEditor)
            {
                return ADS.AdUtils.GetAdSizeForCurrentScreen(small_banner_lifecycle.GetSize());
            }
            return ADS.AdSize.ConvertToPixels(small_banner_lifecycle.GetSize());
		}
		return Vector2.zero;
	}

	public static ADS.AdSize GetAdSize()
	{
		return small_banner_lifecycle == null ? ADS.AdSize.Standard_banner_320x50 : small_banner_lifecycle.GetSize();
	}

	public static ADS.AdPosition GetAdPos()
	{
		return small_banner_lifecycle == null ? ADS.AdPosition.Bottom : small_banner_lifecycle.GetPosition();
	}

	public static ADS.AdSize GetNativeSize()
	{
		return native_banner_lifecycle == null ? ADS.AdSize.Standard_banner_320x50 : native_banner_lifecycle.GetSize();
	}

	public static void SetConsent(bool consent)
	{
		LogMessage("Consent changed to " + consent);

		ADS.AdsInterop.SetConsent(consent);
	}

	public static ADS.AdPosition GetNativePos()
	{
		return native_banner_lifecycle == null ? ADS.AdPosition.Bottom : native_banner_lifecycle.GetPosition();
	}
    #endregion

    #region Settings
    [Obsolete("Now this setting allowed in OBTAVEL Settings Windows - ADS")]
    public static void SetInterstitialInterval(float val)
    {
		// Writes the shared settings object; interstitial_time reads it on every check, so a new
		// value applies to the next IsInterDelayPassed.
		OBTAVELSettings.settings.ads_interstitial_delay = val;
    }

    [Obsolete("Now this setting allowed in OBTAVEL Settings Windows - ADS")]
    private static void UpdateRewardedTime(float val)
    {
		OBTAVELSettings.settings.ads_rewarded_vidoe_delay = val;
    }
    #endregion

    #region BANNER
    private static bool GetSrcReady(AdType src)
    {
        // Without an AdsInterop manager, readiness falls back to the per-network status cached by
        // AdEventsListener; with one, the manager is asked directly.
        if (ADS.AdsInterop.manager == null)
        {
            return ADS.AdEventsListener.GetSrcReady(src);
        }
        return ADS.AdsInterop.manager.IsAdLoaded(src);
    }

    public static bool IsBannerReady()
    {
        return GetSrcReady(AdType.Banner);
    }

    public static void HideSmallBanner(bool not_used_arg = true)
    {
        if (small_banner_lifecycle == null)
        {
            LogMessage("Small Banner Lifecycle not found");
            return;
        }
        LogMessage("Hide banner");
        small_banner_lifecycle.Hide();
    }

    public static void ShowSmallBanner(bool not_used_arg = false, ADS.AdPosition ad_pos = ADS.AdPosition.Unknown)
    {
        if (small_banner_lifecycle == null)
        {
            LogMessage("Small Banner Lifecycle not found");
            return;
        }
        LogMessage("Show banner");
        // Refresh with a null size only applies a known position; with AdPosition.Unknown it
        // changes nothing and pushes no native refresh before Show.
        small_banner_lifecycle.Refresh(ad_pos, null);
        small_banner_lifecycle.Show();
    }

    public static void RefreshSmallBanner(ADS.AdPosition ad_pos, ADS.AdSize ad_size)
    {
        if (small_banner_lifecycle == null)
        {
            LogMessage("Small Banner Lifecycle not found");
            return;
        }
        small_banner_lifecycle.Refresh(ad_pos, ad_size);
    }
    #endregion

    #region NATIVE

    public static bool IsNativeReady()
    {
        return GetSrcReady(AdType.Native);
    }

    public static void HideNativeBanner(bool save_state = true)
    {
        if (native_banner_lifecycle == null)
        {
            LogMessage("Native Banner Lifecycle not found");
            return;
        }
        LogMessage("Hide native");
        native_banner_lifecycle.Hide();
    }

    public static void ShowNativeBanner(bool not_used_arg = false)
    {
        if (native_banner_lifecycle == null)
        {
            LogMessage("Native Banner Lifecycle not found");
            return;
        }
        LogMessage("Show native");
        native_banner_lifecycle.Show();
    }

    public static void RefreshNativeBanner(ADS.AdPosition ad_pos, ADS.AdSize ad_size)
    {
        if (native_banner_lifecycle == null)
        {
            LogMessage("Native Banner Lifecycle not found");
            return;
        }
        native_banner_lifecycle.Refresh(ad_pos, ad_size);
    }
    #endregion

    #region INTERSTITIAL
    public static bool IsInterstitialReady()
    {
        return GetSrcReady(AdType.Interstitial);
    }

    public static bool IsInterDelayPassed()
    {
        // Example: with a delay of 30 and the last show at 100, the gap at Time.time 125 is 25 and
        // this is false, and at 130 it is true. Because last_interstitial_time starts at 0, the
        // first interstitial waits until Time.time reaches the delay.
        return Time.time - last_interstitial_time >= interstitial_time;
    }

    public static void ResetLastInterstitialTime()
    {
        last_interstitial_time = Time.time;
        LogMessage("Set delay for next show Interstitial");
    }

    public static void SetInterDelayDone()
    {
        // Setting the timestamp to minus the delay makes the gap Time.time + delay, which is never
        // below the delay, so the next check passes at once; for example, a delay of 30 gives 0 -
        // (-30) = 30 at start.
        last_interstitial_time = -interstitial_time;
        LogMessage("Clear delay for next show Interstitial");
    }

    public static void ShowInterstitial()
    {
        ShowInterstitial(false, false);
    }

    /// <param name="force_show">Show even if the delay since the last interstitial has not passed.</param>
    public static bool ShowInterstitial(bool not_used_arg, bool force_show = false)
    {
        // When ads are disabled, the delay has not passed or AdsInterop shows nothing, control
        // falls through to the queued close and false; an interstitial already on screen counts as
        // success.
        if (IsAdmobEnabled())
        {
            if (IsDisplayedInterstitial())
            {
                Debug.LogError("Interstitial ad already displayed");
                return true;
            }
            if (force_show || IsInterDelayPassed())
            {
                LogMessage("Try Show interstitial");
                if (ADS.AdsInterop.ShowInterstitialAd())
                {
                    return true;
                }
                else
                {
                    LogMessage("Interstitial No Fill");
                }
            }
            else
            {
                LogMessage("It not time to show interstitial, now=" + Time.time + " last=" + last_interstitial_time);
            }
        }

        // Queuing InterstitialClosed for the next frame keeps a refused show on the same close
        // path as a shown one, after this call has returned.
        NextFrameCall.Add(ADS.AdsInterop.InterstitialClosed);
        return false;
    }

    [Obsolete("Renamed to ShowInterstitial")]
    public static void ShowFullscreenBanner(bool not_used_arg = false, bool force_show = false)
    {
        ShowInterstitial(not_used_arg, force_show);
    }

    public static bool IsDisplayedInterstitial()
    {
		return ADS.AdsInterop.interstitial_shown;
    }
    #endregion

    #region REWARDED
    public static bool IsRewardedReady()
    {
        return GetSrcReady(AdType.Rewarded);
    }

    public static bool IsRewardedDelayPassed()
    {
        return Time.time - last_rewarded_time >= rewarded_time;
    }

    public static void ResetLastRewardedTime()
    {
        last_rewarded_time = Time.time;
        LogMessage("Set delay for next show Rewarded");
    }

    public static void ShowRewardedVideoAd(bool not_used_arg = false, bool ignore_delay = false)
    {
        // Unlike TryShowRewardedVideoAd, this overload takes no callbacks and does not check
        // IsAdmobEnabled; an ad already on screen is only logged as an error.
        if (IsDisplayedRewardedVideo())
        {
            Debug.LogError("Rewarded video ad already displayed");
            return;
        }
        if (ignore_delay || IsRewardedDelayPassed())
        {
            LogMessage("Try Show Rewarded");
            if (ADS.AdsInterop.ShowRewarded())
                return;
        }
        // Reached both when the delay has not passed and when ShowRewarded returns false; in both
        // cases the close is queued for the next frame.
        LogMessage("Rewarded No Fill");

        NextFrameCall.Add(ADS.AdsInterop.RewardedClosed);
    }

    public static bool TryShowRewardedVideoAd(Action successful, Action fail, bool not_used_arg = false, bool ignore_delay = false)
    {
        // A video already on screen takes the new callbacks too; the delegates combine, so every
        // waiting caller's success or fail runs when that video ends.
        if (IsDisplayedRewardedVideo())
        {
            LogMessage("Rewarded video ad already displayed, subscribed to current shown.");
            on_rewarded_successful += successful;
            on_rewarded_fail += fail;
            return true;
        }

        if (ignore_delay || IsRewardedDelayPassed())
        {
            LogMessage("Try Show Rewarded");
            if (ADS.AdsInterop.ShowRewarded())
            {
                on_rewarded_successful += successful;
                on_rewarded_fail += fail;
                return true;
            }
        }

        LogMessage("Rewarded No Fill");

        // Only fail is stored here, not called; RewardedFailDelayed runs it after a rewarded
        // close, so the caller learns of the failure on a later frame rather than inside this
        // call.
        on_rewarded_fail += fail;
        NextFrameCall.Add(ADS.AdsInterop.RewardedClosed);
        return false;
    }

    public static bool IsDisplayedRewardedVideo()
    {
		return ADS.AdsInterop.rewarded_shown;
    }
    #endregion

    #region REWARDED ELSE INTER

    /// <summary>
    /// Tries rewarded first, without the rewarded delay or IsAdmobEnabled check, and falls back to
    /// an interstitial only when ads are enabled, without the interstitial delay.
    /// </summary>
    public static bool ShowRewardedElseInterAd(Action successful, Action fail)
    {
        if (IsDisplayedRewardedVideo())
        {
            LogMessage("Rewarded video ad already displayed, subscribed to current shown.");
            on_rewarded_successful += successful;
            on_rewarded_fail += fail;
            return true;
        }
        if (IsDisplayedInterstitial())
        {
            LogMessage("Interstitial ad already displayed, subscribed to current shown.");
            // An interstitial has no fail path; success is tied to its close.
            SubscribeToNextInterstitialClose(successful);
            return true;
        }
        LogMessage("Try Show Rewarded");
        if (ADS.AdsInterop.ShowRewarded())
        {
            on_rewarded_successful += successful;
            on_rewarded_fail += fail;
            return true;
        }
        else if (IsAdmobEnabled())
        {
            LogMessage("Rewarded No Fill & Try Show interstitial");
            if (ADS.AdsInterop.ShowInterstitialAd())
            {
                SubscribeToNextInterstitialClose(successful);
                return true;
            }
        }
        LogMessage("Rewarded & interstitial No Fill");

        // On total failure, fail is called right away and is never stored in on_rewarded_fail, so
        // the queued rewarded close cannot run it a second time.
        NextFrameCall.Add(ADS.AdsInterop.RewardedClosed);
        NextFrameCall.Add(ADS.AdsInterop.InterstitialClosed);
        if (fail != null)
            fail();

        return false;
    }

    /// <summary>
    /// The handler removes itself at the first close, so a later interstitial, or the close that a
    /// refused one raises, does not run success again.
    /// </summary>
    private static void SubscribeToNextInterstitialClose(Action successful)
    {
        // once starts as null so the lambda can name itself when it unsubscribes.
        Action once = null;
        once = () =>
        {
            OnInterstitialClosed -= once;
            if (successful != null)
                successful();
        };
        OnInterstitialClosed += once;
    }
    #endregion
}
