/*
 * Drives the example through Program.Boot and Program.Command, catches all console output in a
 * StringWriter and checks it by counting logged lines. State is read back through GameObject.Find,
 * components, SaveManager and Time. Each test sets the SaveManager fields a scene reads before
 * booting it, since Build places objects from them. Engine, GUI, Input and SaveManager are static,
 * and kept objects outlive Boot, so one test can leave state for the next.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a scene of the example and runs frames with its typed commands. The engine's
/// state is static, so the tests of this one class run one at a time.
/// </summary>
public class GameTests
{
	StringWriter log = new StringWriter();

	public GameTests()
	{
		Console.SetOut(log);
	}

	int Logged(string text)
	{
		// Counts matches by splitting: n matches give n + 1 pieces, so two matches return 2.
		return log.ToString().Split(new string[] { text }, StringSplitOptions.None).Length - 1;
	}

	[Fact]
	public void SplashThenMenuAsksForAnInterstitialAndStartsTheGame()
	{
		SaveManager.splash = true;
		Program.Boot(0);
		Program.Command("wait 1");
		Assert.Equal("splash", Application.loadedLevelName);
		Program.Command("wait 8");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(1, Logged("OnAdLoaded() Fired. adType -> Interstitial"));

		// The reference is taken first because loading game removes this object from
		// Engine.objects, which is where Find looks.
		TextMesh status = GameObject.Find("status").GetComponent<TextMesh>();
		Program.Command("click start");
		Assert.Equal("LOADING, PLEASE WAIT", status.text);
		Assert.Equal("game", Application.loadedLevelName);
	}

	[Fact]
	public void ChaserSpeedDistancePauseAndSpawnRequest()
	{
		SaveManager.notecount = 3;
		SaveManager.posx = 0;
		SaveManager.posy = 20;
		Program.Boot(1);
		GameObject chaser = GameObject.Find("chaser");
		Program.Command("wait 0.5");
		Assert.Equal(1.4f, chaser.GetComponent<NavMeshAgent>().speed, 4);
		Assert.Equal("walk", chaser.GetComponent<Animation>().playing);
		Assert.InRange(SaveManager.selisihgrain, 38f, 40f);

		// Puts the chaser 5 units from the player at (0, 20): dx 3, dz 4.
		chaser.transform.position = new Vector3(3, 0, 24);
		Program.Command("wait 0.2");
		Assert.Equal(2.4f, chaser.GetComponent<NavMeshAgent>().speed, 4);
		Assert.Equal("run", chaser.GetComponent<Animation>().playing);

		Program.Command("press P");
		// At time scale 0.0001 each frame moves Time.time by about 1.7e-6 s, so the six frames
		// barely advance the game.
		Program.Command("wait 0.1");
		Assert.Equal(0.0001f, Time.timeScale);
		Program.Command("press P");
		Assert.Equal(1f, Time.timeScale);
		Program.Command("set pausegame true");
		Program.Command("wait 0.1");
		Assert.Equal(0.05f, Time.timeScale);
		Program.Command("set pausegame false");
		Program.Command("wait 0.1");
		Assert.Equal(1f, Time.timeScale);

		// The spawn request is expected to bring the chaser within a unit of (25, 30) in 12
		// frames, and to read 0 after use.
		Program.Command("set posx_spawnslender 25");
		Program.Command("set posy_spawnslender 30");
		Program.Command("wait 0.2");
		Assert.InRange(chaser.transform.position.x, 24f, 25f);
		Assert.InRange(chaser.transform.position.z, 29f, 30f);
		Assert.Equal(0f, SaveManager.posx_spawnslender);
	}

	[Theory]
	[InlineData(5f, false)]
	[InlineData(50f, true)]
	public void HuntWarpsToTheStoredSpotOnlyWhenThePlayerMovedAway(float playerX, bool warped)
	{
		SaveManager.notecount = 1;
		SaveManager.posx = 0;
		SaveManager.posy = 0;
		Program.Boot(1);
		GameObject chaser = GameObject.Find("chaser");
		chaser.transform.position = new Vector3(200, 0, 200);
		Program.Command("wait 20");
		SaveManager.posx = playerX;
		Program.Command("wait 14");
		Assert.Equal(warped, chaser.transform.position.x < 10);
	}

	[Fact]
	public void GrainAlphaFollowsTheDistance()
	{
		Program.Boot(1);
		// Destroy takes effect at the end of a frame, so the chaser is gone after the next wait.
		GameObject.Destroy(GameObject.Find("chaser"));
		Program.Command("wait 0.1");
		Material material = GameObject.Find("grain").GetComponent<Renderer>().material;
		float[] distances = { 4.5f, 20f, 9.5f, 0f, 1000f };
		// Each alpha pairs by index with a distance and is compared to four decimal places: 9.5
		// gives 0.058.
		float[] alphas = { 0.5f, 0.5f, 0.058f, 1f - 0.1f / 9f, 0.058f };
		for (int i = 0; i < distances.Length; i++)
		{
			SaveManager.selisihgrain = distances[i];
			Program.Command("wait 0.1");
			Assert.Equal(alphas[i], material.color.a, 4);
		}
		Assert.Equal(800f, SaveManager.selisihgrain);
	}

	[Fact]
	public void AdSampleScreenButtonsAndKeys()
	{
		// An agent object kept from an earlier test outlives Boot. It goes under another name
		// through the first frame of the sample scene and gets its name back after.
		GameObject kept = GameObject.Find("LeadboltAdAgent");
		if (kept != null)
		{
			kept.name = "kept";
		}
		Program.Boot(3);
		Program.Command("wait 0.1");
		Assert.Equal("SampleScene", Application.loadedLevelName);
		if (kept != null)
		{
			kept.name = "LeadboltAdAgent";
		}
		Program.Command("wait 0.1");

		Program.Command("click 400 130");
		Assert.Equal(1, Logged("OnAdLoaded() Fired. adType -> Interstitial"));
		Program.Command("click 400 340");
		Assert.Equal(1, Logged("OnAdClosed() Fired. adType -> RichMedia"));
		Program.Command("click 400 410");
		Program.Command("click 240 470");
		Program.Command("click 80 470");
		// The bottom-row clicks are expected to log the enabled state once as false and once as
		// true.
		Program.Command("click 240 470");
		Assert.Equal(1, Logged("Is Ad Enabled? : False"));
		Assert.Equal(1, Logged("Is Ad Enabled? : True"));

		Program.Command("press Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ListenerLogsEachEventOnceAfterTheSceneCycle()
	{
		// Coming back to SampleScene runs Build for scene 2 a second time, which makes a second
		// LeadboltAdAgent object. The banner line is still expected only once.
		Program.Boot(2);
		Program.Command("click 400 470");
		Assert.Equal("SampleSceneNext1", Application.loadedLevelName);
		Program.Command("click 400 470");
		Assert.Equal("SampleSceneNext2", Application.loadedLevelName);
		Program.Command("click 400 470");
		Assert.Equal("SampleScene", Application.loadedLevelName);
		Program.Command("click 80 130");
		Assert.Equal(1, Logged("LeadboltAdListener - OnAdLoaded() Fired. adType -> Banner"));

		LeadboltAdListener listener = GameObject.Find("LeadboltAdAgent").GetComponent<LeadboltAdListener>();
		// With debug off, the second load is expected to add no line. Debug is set back before the
		// assert, as the object may be kept into later tests.
		listener.debug = false;
		Program.Command("click 80 130");
		listener.debug = true;
		Assert.Equal(1, Logged("OnAdLoaded()"));
	}
}
