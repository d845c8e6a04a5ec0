// Stand-in for the ad network's SDK: it shows no ad and reaches no network. LoadAd raises
// OnAdLoaded while ads are enabled and OnAdFailed while they are disabled; DestroyAd raises
// OnAdClosed. No ad is shown, so the other events are never raised.
using System;
using UnityEngine;

public enum LeadboltAdType { Banner, Interstitial, Overlay, AppWall, InAppAlert, RichMedia, Floating }

public class LeadboltAd
{
	private static LeadboltAd _instance;
	private bool _enabled = true;

	public static LeadboltAd Instance()
	{
		if (_instance == null)
		{
			_instance = new LeadboltAd();
		}
		return _instance;
	}

	public void LoadAd(LeadboltAdType adType)
	{
		LeadboltAdAgent.Raise(_enabled ? LeadboltAdAgent.OnAdLoaded : LeadboltAdAgent.OnAdFailed, adType);
	}

	public void DestroyAd(LeadboltAdType adType)
	{
		LeadboltAdAgent.Raise(LeadboltAdAgent.OnAdClosed, adType);
	}

	public void DisableAd()
	{
		_enabled = false;
	}

	public void EnableAd()
	{
		_enabled = true;
	}

	public bool IsAdEnabled()
	{
		return _enabled;
	}
}

public class LeadboltAdAgent
{
	public static Action<LeadboltAdType> OnAdLoaded, OnAdClicked, OnAdClosed, OnAdCompleted, OnAdFailed;
	public static Action<LeadboltAdType> OnAdProgress, OnAdAlreadyCompleted, OnAdPaused, OnAdResumed, OnAdCached;

	/// <summary>
	/// Keeps the first object across scene loads and destroys each later duplicate; the third
	/// argument is not used here.
	/// </summary>
	public static void RetainGameObject(ref bool instanceFound, GameObject gameObject, object unused)
	{
		if (instanceFound)
		{
			GameObject.Destroy(gameObject);
		}
		else
		{
			GameObject.DontDestroyOnLoad(gameObject);
			instanceFound = true;
		}
	}

	internal static void Raise(Action<LeadboltAdType> handlers, LeadboltAdType adType)
	{
		if (handlers != null)
		{
			handlers(adType);
		}
	}
}
