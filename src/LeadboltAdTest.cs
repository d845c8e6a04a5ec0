/*
 * Shows an on-screen test panel for the ad plugin. Awake switches to SampleScene when the current
 * scene has no GameObject named LeadboltAdAgent, unless SampleScene is already loaded. Each frame,
 * OnGUI draws the scene name and a grid of buttons, three per row. The buttons call
 * LeadboltAd.Instance() to load or destroy each ad type, or to disable, enable or query ads, and
 * one steps through three sample scenes in a loop. Update quits the application on Escape.
 */
using UnityEngine;

public class LeadboltAdTest : MonoBehaviour
{
    /// <summary>
    /// Fits three columns across the shorter screen side less 40 px of margins. The operands are
    /// ints, so the division truncates: a 720 px side gives (720 - 40) / 3 = 226, not 226.67. The
    /// value is computed once when the component is created, so later resolution changes do not
    /// alter it.
    /// </summary>
    private float _buttonWidth = (Mathf.Min(Screen.height, Screen.width) - 40) / 3;
    /// <summary>
    /// Rows sit 70 px apart (100, 170 ... 450), which leaves a 10 px gap under each 60 px button.
    /// </summary>
    private float _buttonHeight = 60;

    void Awake()
    {
		GameObject _leadboltAdAgent = GameObject.Find("LeadboltAdAgent");
		if (_leadboltAdAgent == null)
		{
			string _levelName = Application.loadedLevelName;
			// Case-insensitive, so a scene saved as samplescene is not reloaded. Once SampleScene
			// is active, this check stops the load from repeating.
			if (! _levelName.Equals("SampleScene", System.StringComparison.OrdinalIgnoreCase))
			{
				Application.LoadLevel("SampleScene");
			}
		}
    }

    void OnGUI()
    {
        // Columns start at x = 10, 20 + w and 30 + 2w, which gives 10 px gaps; with w = 226 the
        // buttons begin at 10, 246 and 482.
        GUI.Label(new Rect(10, 10, Screen.width * 0.5f, _buttonHeight), Application.loadedLevelName);

		// Banner
        if(GUI.Button(new Rect(10, 100 , _buttonWidth, _buttonHeight), "Load Banner"))
        {
            // GUI.Button returns true only in the event pass where the click completes, so each
            // press makes one call.
            LeadboltAd.Instance().LoadAd(LeadboltAdType.Banner);
        }
        if (GUI.Button(new Rect(20 + _buttonWidth, 100 , _buttonWidth, _buttonHeight), "Destroy Banner"))
        {
            LeadboltAd.Instance().DestroyAd(LeadboltAdType.Banner);
        }

		// Interstitial
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 100, _buttonWidth, _buttonHeight), "Load Interstitial"))
        {
            LeadboltAd.Instance().LoadAd(LeadboltAdType.Interstitial);
        }
        if (GUI.Button(new Rect(10, 170, _buttonWidth, _buttonHeight), "Destroy Interstitial"))
        {
            LeadboltAd.Instance().DestroyAd(LeadboltAdType.Interstitial);
        }

		// Overlay
        if (GUI.Button(new Rect(20 + _buttonWidth, 170, _buttonWidth, _buttonHeight), "Load Overlay"))
        {
            LeadboltAd.Instance().LoadAd(LeadboltAdType.Overlay);
        }
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 170, _buttonWidth, _buttonHeight), "Destroy Overlay"))
        {
            LeadboltAd.Instance().DestroyAd(LeadboltAdType.Overlay);
        }

		// AppWall
        if (GUI.Button(new Rect(10, 240, _buttonWidth, _buttonHeight), "Load AppWall"))
        {
            LeadboltAd.Instance().LoadAd(LeadboltAdType.AppWall);
        }
        if (GUI.Button(new Rect(20 + _buttonWidth, 240, _buttonWidth, _buttonHeight), "Destroy AppWall"))
        {
            LeadboltAd.Instance().DestroyAd(LeadboltAdType.AppWall);
        }

		// InAppAlert
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 240, _buttonWidth, _buttonHeight), "Load InAppAlert"))
        {
            LeadboltAd.Instance().LoadAd(LeadboltAdType.InAppAlert);
        }
        if (GUI.Button(new Rect(10, 310, _buttonWidth, _buttonHeight), "Destroy InAppAlert"))
        {
            LeadboltAd.Instance().DestroyAd(LeadboltAdType.InAppAlert);
        }

		// RichMedia
        if (GUI.Button(new Rect(20 + _buttonWidth, 310, _buttonWidth, _buttonHeight), "Load RichMedia"))
        {
            LeadboltAd.Instance().LoadAd(LeadboltAdType.RichMedia);
        }
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 310, _buttonWidth, _buttonHeight), "Destroy RichMedia"))
        {
            LeadboltAd.Instance().DestroyAd(LeadboltAdType.RichMedia);
        }

		// Floating
        if (GUI.Button(new Rect(10, 380, _buttonWidth, _buttonHeight), "Load Floating"))
        {
            LeadboltAd.Instance().LoadAd(LeadboltAdType.Floating);
        }
        if (GUI.Button(new Rect(20 + _buttonWidth, 380, _buttonWidth, _buttonHeight), "Destroy Floating"))
        {
            LeadboltAd.Instance().DestroyAd(LeadboltAdType.Floating);
        }

		// And some utilities
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 380, _buttonWidth, _buttonHeight), "Disable Ad"))
        {
            LeadboltAd.Instance().DisableAd();
        }
        if (GUI.Button(new Rect(10, 450, _buttonWidth, _buttonHeight), "Enable Ad"))
        {
            LeadboltAd.Instance().EnableAd();
        }
        if (GUI.Button(new Rect(20 + _buttonWidth, 450, _buttonWidth, _buttonHeight), "Is Ad Enabled?"))
        {
            // Only logs the result; nothing on screen changes.
            Debug.Log("Is Ad Enabled? : " + LeadboltAd.Instance().IsAdEnabled().ToString());
        }

        // Scene Switcher
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 450, _buttonWidth, _buttonHeight), "Load Next Scene"))
        {
			string _levelName = Application.loadedLevelName;
			string _nextSceneName = null;
			// Cycles SampleScene, then SampleSceneNext1, then SampleSceneNext2, then back to
			// SampleScene. In any other scene the name stays null and the button does nothing.
			if (_levelName.Equals("SampleScene", System.StringComparison.OrdinalIgnoreCase))
			{
				_nextSceneName = "SampleSceneNext1";
			}
			else if (_levelName.Equals("SampleSceneNext1", System.StringComparison.OrdinalIgnoreCase))
			{
				_nextSceneName = "SampleSceneNext2";
			}
			else if (_levelName.Equals("SampleSceneNext2", System.StringComparison.OrdinalIgnoreCase))
			{
				_nextSceneName = "SampleScene";
			}
			if (_nextSceneName != null)
			{
				Application.LoadLevel(_nextSceneName);
			}
        }
    }

	void Update()
	{
		// Unity reports the Android back button as KeyCode.Escape, so that button quits as well.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Quit when ESC key is pressed
			Application.Quit();
		}
	}
}
