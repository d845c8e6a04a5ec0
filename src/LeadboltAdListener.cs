/*
 * Logs ad lifecycle callbacks for debugging. Awake hands a static flag to
 * LeadboltAdAgent.RetainGameObject and calls LeadboltAd.Instance(). OnEnable then attaches ten
 * handlers to LeadboltAdAgent's static events, and OnDisable detaches the same ten, so the
 * handlers are attached only while the component is enabled. Each handler does the same thing:
 * when debug is true, it writes the runtime type name, the callback name and the ad type to the
 * Unity console.
 */
using UnityEngine;

public class LeadboltAdListener : MonoBehaviour
{
    public bool debug = true;

    /// <summary>
    /// Static, so one value is shared by every LeadboltAdListener and outlives scene loads; it is
    /// passed by ref so RetainGameObject can both read and change it.
    /// </summary>
    private static bool _instanceFound = false;

    void Awake()
    {
        LeadboltAdAgent.RetainGameObject(ref _instanceFound, gameObject, null);

        LeadboltAd.Instance();
    }

    void OnEnable() 
    {
		LeadboltAdAgent.OnAdLoaded += OnAdLoaded;
		LeadboltAdAgent.OnAdClicked += OnAdClicked;
		LeadboltAdAgent.OnAdClosed += OnAdClosed;
		LeadboltAdAgent.OnAdCompleted += OnAdCompleted;
		LeadboltAdAgent.OnAdFailed += OnAdFailed;
		LeadboltAdAgent.OnAdProgress += OnAdProgress;
		LeadboltAdAgent.OnAdAlreadyCompleted += OnAdAlreadyCompleted;
		LeadboltAdAgent.OnAdPaused += OnAdPaused;
		LeadboltAdAgent.OnAdResumed += OnAdResumed;
		LeadboltAdAgent.OnAdCached += OnAdCached;
    }

    /// <summary>
    /// Must remove exactly the delegates added in OnEnable. Otherwise the static events keep
    /// referencing this component after it is disabled or destroyed, and re-enabling it adds each
    /// handler a second time.
    /// </summary>
    void OnDisable()
    {

		LeadboltAdAgent.OnAdLoaded -= OnAdLoaded;
		LeadboltAdAgent.OnAdClicked -= OnAdClicked;
		LeadboltAdAgent.OnAdClosed -= OnAdClosed;
		LeadboltAdAgent.OnAdCompleted -= OnAdCompleted;
		LeadboltAdAgent.OnAdFailed -= OnAdFailed;
		LeadboltAdAgent.OnAdProgress -= OnAdProgress;
		LeadboltAdAgent.OnAdAlreadyCompleted -= OnAdAlreadyCompleted;
		LeadboltAdAgent.OnAdPaused -= OnAdPaused;
		LeadboltAdAgent.OnAdResumed -= OnAdResumed;
		LeadboltAdAgent.OnAdCached -= OnAdCached;
    }

	private void OnAdLoaded(LeadboltAdType adType)
    {
		// Read on each call, so changing debug in the Inspector takes effect at once without
		// resubscribing.
		if (debug)
        {
			Debug.Log(GetType().ToString() + " - OnAdLoaded() Fired. adType -> " + adType.ToString());
        }
    }

	private void OnAdClicked(LeadboltAdType adType)
    {
		if (debug)
        {
			Debug.Log(GetType().ToString() + " - OnAdClicked() Fired. adType -> " + adType.ToString());
        }
    }

	private void OnAdClosed(LeadboltAdType adType)
    {
		if (debug)
        {
			Debug.Log(GetType().ToString() + " - OnAdClosed() Fired. adType -> " + adType.ToString());
        }
    }

	private void OnAdCompleted(LeadboltAdType adType)
    {
		if (debug)
        {
			Debug.Log(GetType().ToString() + " - OnAdCompleted() Fired. adType -> " + adType.ToString());
        }
    }

	private void OnAdFailed(LeadboltAdType adType)
    {
		if (debug)
        {
			Debug.Log(GetType().ToString() + " - OnAdFailed() Fired. adType -> " + adType.ToString());
        }
    }

	private void OnAdProgress(LeadboltAdType adType)
	{
		if (debug)
		{
			Debug.Log(GetType().ToString() + " - OnAdProgress() Fired. adType -> " + adType.ToString());
		}
	}

	private void OnAdAlreadyCompleted(LeadboltAdType adType)
	{
		if (debug)
		{
			Debug.Log(GetType().ToString() + " - OnAdAlreadyCompleted() Fired. adType -> " + adType.ToString());
		}
	}

	private void OnAdPaused(LeadboltAdType adType)
	{
		if (debug)
		{
			Debug.Log(GetType().ToString() + " - OnAdPaused() Fired. adType -> " + adType.ToString());
		}
	}

	private void OnAdResumed(LeadboltAdType adType)
	{
		if (debug)
		{
			Debug.Log(GetType().ToString() + " - OnAdResumed() Fired. adType -> " + adType.ToString());
		}
	}

	private void OnAdCached(LeadboltAdType adType)
	{
		if (debug)
		{
			Debug.Log(GetType().ToString() + " - OnAdCached() Fired. adType -> " + adType.ToString());
		}
	}
}
