/*
 * Drives the game end to end through the stub player: each test starts at the splash with an empty
 * save, types commands through Program.Run, then checks live scene objects, captured console
 * output, PlayerPrefs and static engine state. xUnit builds a new GameTests for each test, so the
 * constructor runs before every one, but Time, Application, the prefs file and
 * GameManager.Instance are static and shared, hence no parallel runs. Each command is followed by
 * at least one frame of 1/64 s, and waits are in seconds of scaled time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Several tests count or match its lines, such as 'open URL', 'ad: ' and 'Coin plays'.
	/// </summary>
	StringWriter output = new StringWriter ();

	public GameTests ()
	{
		// A temp file keeps the user's own save untouched, and DeleteAll starts every test with
		// Cash and opl at 0.
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "bikegame-test-prefs");
		PlayerPrefs.DeleteAll ();
		Advertisement.ready = true;
		// This is set before Start so that even the 'loaded scene Splash' line is captured.
		Console.SetOut (output);
		Program.Start ();
	}

	void Play (params string[] commands)
	{
		foreach (string command in commands)
			Program.Run (command);
	}

	/// <summary>From the splash through the menus into a level, with the bike shown after `nexts` clicks of Next.</summary>
	void Race (int level = 1, int nexts = 0)
	{
		// 3 s is 192 frames, enough to get past the splash; this Play is the main menu's button,
		// and the later one is the bike screen's.
		Play ("wait 3", "click Play");
		for (int i = 0; i < nexts; i++)
			Play ("click Next");
		Play ("click Play", "click Level" + level);
	}

	static GameObject Find (string name)
	{
		// Only active objects are found, so a null result may mean hidden rather than gone.
		return GameObject.Find (name);
	}

	static GameObject Child (string parent, string name)
	{
		// FindChild also reaches inactive children, such as Particle1 or the bike's Camera.
		return Find (parent).transform.FindChild (name).gameObject;
	}

	[Fact]
	public void SplashShowsMainMenuAfterThreeSeconds ()
	{
		// 2.9 s rounds to 186 frames and 0.1 s to six more, so the menu must come only at about 3
		// s.
		Play ("wait 2.9");
		Assert.Equal ("Splash", Application.loadedLevelName);
		Play ("wait 0.1");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuOpensBikesAndLinksAndQuits ()
	{
		Play ("wait 3", "click RateUs", "click MoreFun", "key Escape");
		Assert.Equal (2, output.ToString ().Split ('\n').Count (l => l.StartsWith ("open URL https://")));
		Assert.True (Application.quit);
		// Start clears the static quit flag and rebuilds the splash.
		Program.Start ();
		Play ("wait 3", "click Exit");
		Assert.True (Application.quit);
		Program.Start ();
		Play ("wait 3", "click Play");
		Assert.Equal ("BikeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void BikeSelectionLocksBikesByPriceAndPassesTheChoice ()
	{
		Play ("wait 3", "click Play", "click Next");
		Assert.True (Find ("tag2").activeSelf);
		// With Cash at 0, the second bike shows its price tag and Play is locked.
		Assert.False (Find ("Play").GetComponent<Button> ().interactable);
		// Three P presses take Cash from 0 to 300, which is still short of the third bike's 500.
		Play ("key P", "key P", "key P", "click Next");
		Assert.Equal ("300", Find ("CashCount").GetComponent<Text> ().text);
		Assert.True (Find ("tag3").activeSelf);
		Assert.False (Find ("Play").GetComponent<Button> ().interactable);
		Play ("click Previous");
		// Back on the second bike, 300 covers 250, so the tag hides and Play unlocks.
		Assert.Null (Find ("tag2"));
		Assert.True (Find ("Play").GetComponent<Button> ().interactable);
		Play ("click Play");
		Assert.Equal (2, GameManager.Instance.Vehicle);
		Assert.Equal ("LevelsSelection", Application.loadedLevelName);
	}

	[Fact]
	public void BikeSelectionKeyRClearsTheSaveAndBackOpensMenu ()
	{
		PlayerPrefs.SetInt ("Cash", 300);
		PlayerPrefs.SetInt ("opl", 4);
		Play ("wait 3", "click Play", "key R");
		Assert.Equal (0, PlayerPrefs.GetInt ("Cash") + PlayerPrefs.GetInt ("opl"));
		Play ("click Back");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionOpensOnePastTheProgress ()
	{
		PlayerPrefs.SetInt ("opl", 2);
		Play ("wait 3", "click Play", "click Play");
		bool[] open = Enumerable.Range (1, 10).Select (i => Find ("Level" + i).GetComponent<Button> ().interactable).ToArray ();
		// With opl at 2, levels 1 to 3 are open: the progress plus one.
		Assert.Equal (new[] { true, true, true, false, false, false, false, false, false, false }, open);
		// Taken before the click, because the load empties GameObject.all; the reference still
		// reports its own activeSelf.
		GameObject loading = Find ("LevelsSceneScript").GetComponent<LevelsSceneScript> ().Loading;
		Play ("click Level3");
		// Index 3 is Level3, since the splash is index 0.
		Assert.Equal (3, Application.loadedLevel);
		Assert.True (loading.activeSelf);
		Program.Start ();
		Play ("wait 3", "click Play", "click Play", "key Escape");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Play ("click Play", "click Play", "click Back");
		Assert.Equal ("BikeSelection", Application.loadedLevelName);
		Assert.EndsWith ("ad: Unity Ads\nloaded scene BikeSelection\n", output.ToString ());
	}

	[Fact]
	public void RaceStartsWithTheChosenBikeFollowed ()
	{
		PlayerPrefs.SetInt ("Cash", 250);
		Race (1, 1);
		GameObject bike = GameObject.FindWithTag ("Player");
		Assert.Equal ("Bike2", bike.name);
		Assert.Equal (bike.transform, Find ("Main Camera").GetComponent<SmoothFollow> ().target);
		Assert.NotNull (Find ("Loading"));
		float tyre = Child ("Bike2", "Tyre").transform.eulerAngles.x;
		// Axes keep their value until set again, so both are held for 4 s (256 frames) and then
		// centred.
		Play ("axis Vertical 1", "axis Horizontal 1", "wait 4", "axis Vertical 0", "axis Horizontal 0");
		Assert.Null (Find ("Loading"));
		// Find can't reach the template RoadBlocker, which is kept out of GameObject.all, so this
		// checks one made later.
		Assert.True (Find ("RoadBlocker").GetComponent<Rigidbody> ().isKinematic);
		Assert.NotEqual (tyre, Child ("Bike2", "Tyre").transform.eulerAngles.x);
		Vector3 at = bike.transform.position, camera = Find ("Main Camera").transform.position;
		// The bike must have moved over 3 units in x and z, with the camera behind it on z and
		// more than 4 units above it.
		Assert.True (at.x > 3 && at.z > 3 && camera.z < at.z && camera.y > at.y + 4);
	}

	[Fact]
	public void FinishStopsTheTimerAndPaysForANewLevel ()
	{
		Race ();
		Play ("enter Start", "wait 65", "enter Finish", "wait 12");
		// 65 s shows as 1:05 (65 / 60 = 1, 65 % 60 = 5), and the 12 s after Finish must not change
		// it.
		Assert.Equal ("1:05", Child ("Canvas", "RaceTime").GetComponent<Text> ().text);
		Assert.True (Find ("CompleteSound").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (0, Find ("GamePlay").GetComponent<AudioSource> ().volume);
		Assert.True (Child ("Bike1", "Particle1").activeSelf && Child ("Bike1", "Particle2").activeSelf);
		Assert.True (Find ("Main Camera").GetComponent<CamRotation> ().enabled);
		// CamRotation's LookAt gives a yaw equal to its angle mod 360, which grows by 20 degrees
		// per scaled second, so this checks that the orbit has been running.
		Assert.InRange (Find ("Main Camera").transform.eulerAngles.y, 90, 270);
		Assert.Null (Find ("LevelCompPanel"));
		Play ("wait 2");
		Assert.NotNull (Find ("LevelCompPanel"));
		Assert.True (Find ("Bike1").GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (0, Time.timeScale + AudioListener.volume);
		// A first finish of level 1 pays 100 and sets opl to 1.
		Assert.Equal (100, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("opl"));
	}

	[Theory]
	[InlineData (1, 1)]
	[InlineData (10, 9)]
	public void FinishPaysNothingForAReplayOrTheLastLevel (int level, int progress)
	{
		// (1, 1) replays a level already passed; (10, 9) finishes the last level.
		PlayerPrefs.SetInt ("opl", progress);
		Race (level);
		Play ("enter Finish", "wait 14");
		Assert.NotNull (Find ("LevelCompPanel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (progress, PlayerPrefs.GetInt ("opl"));
	}

	[Fact]
	public void FencesDrainThePowerBarUntilTheLevelFails ()
	{
		Race ();
		// Zeroed so the counts below start at 0, whatever earlier play left there.
		GameManager.Instance.timerint = 0;
		Play ("hit Fence", "wait 2");
		Assert.Equal (0.95f, Find ("PowerBar").GetComponent<Image> ().fillAmount, 3);
		Assert.Equal (2, GameManager.Instance.timerint);
		Play ("leave Fence");
		Assert.False (Find ("Canvas").GetComponent<timerscript1> ().enabled);
		Assert.Equal (1, GameManager.Instance.timerint);
		for (int i = 0; i < 18; i++)
			Play ("hit Fence");
		// Nineteen hits in all keep the level going; the twentieth must fail it.
		Assert.Null (Find ("LevelFailPanel"));
		Play ("hit Fence");
		Assert.NotNull (Find ("LevelFailPanel"));
	}

	[Fact]
	public void WaterAndWrongWayFailTheLevel ()
	{
		Race ();
		Play ("enter Water", "wait 2.1");
		// Water must fail the level after more than 2.1 s but by 2.3 s.
		Assert.Null (Find ("LevelFailPanel"));
		Play ("wait 0.2");
		Assert.NotNull (Find ("LevelFailPanel"));
		Assert.Contains ("WaterSound plays", output.ToString ());
		Program.Start ();
		Race ();
		Play ("enter Wrong");
		Assert.NotNull (Find ("LevelFailPanel"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void CheckpointsShowOneAtATime ()
	{
		Race ();
		Play ("enter Destination");
		// FindWithTag returns the first active tagged object, so Destination2 must be the only one
		// showing.
		Assert.Equal ("Destination2", GameObject.FindWithTag ("Destination").name);
		Play ("enter Destination", "enter Destination");
		Assert.Equal (3, output.ToString ().Split ('\n').Count (l => l == "Coin plays"));
		// The last line printed must be the game's own completion text.
		Assert.EndsWith ("Level COmplete\n", output.ToString ());
	}

	[Fact]
	public void InRaceButtonsPauseSetTheModeAndSwitchLightsAndCamera ()
	{
		Race ();
		Play ("click Pause");
		// The pause panel appears after a short delay, under 0.2 s.
		Assert.Null (Find ("PausePanel"));
		Play ("wait 0.2");
		Assert.NotNull (Find ("PausePanel"));
		Assert.Equal (0, Time.timeScale + AudioListener.volume);
		Play ("click Resume", "click Mode");
		Assert.NotNull (Find ("ModePanel"));
		Assert.Equal (0, Time.timeScale);
		Play ("click Night", "wait 0.1");
		Assert.Equal (3, GameManager.Instance.Mode);
		Assert.True (Find ("DLight") == null && Find ("Rain") == null && RenderSettings.ambientLight.r == 0.3f);
		Assert.Equal ("SkyEarlyDusk", RenderSettings.skybox.name);
		Play ("click Mode", "click RainyDay", "wait 0.1");
		Assert.True (Find ("DLight") && Find ("Rain") && RenderSettings.ambientLight.r == 0.5f);
		Assert.Equal ("AfterNoon", RenderSettings.skybox.name);
		Play ("click Lights");
		Assert.True (Child ("Bike1", "Spotlight").GetComponent<Light> ().enabled);
		Assert.Equal ("sp1", Find ("Lights").GetComponent<Image> ().sprite.name);
		Play ("click Lights");
		Assert.False (Child ("Bike1", "Spotlight").GetComponent<Light> ().enabled);
		Assert.Equal ("sp2", Find ("Lights").GetComponent<Image> ().sprite.name);
		Play ("click Camera");
		Assert.True (Child ("Bike1", "Camera").activeSelf && Find ("Main Camera") == null);
		Play ("click Camera");
		Assert.True (!Child ("Bike1", "Camera").activeSelf && Find ("Main Camera"));
		Play ("hold Horn");
		Assert.True (Find ("HornSound").GetComponent<AudioSource> ().isPlaying);
		Play ("release Horn", "click OK");
		Assert.False (Find ("HornSound").GetComponent<AudioSource> ().isPlaying);
		// OK must start the race clock on the RCC canvas.
		Assert.True (Find ("RCCCanvas").GetComponent<timerscript> ().enabled);
	}

	[Fact]
	public void LeavingARaceShowsTheAdsInTurn ()
	{
		Race ();
		Play ("enter Finish", "wait 14", "click Next");
		Assert.Equal ("LevelsSelection", Application.loadedLevelName);
		// Each Replay follows a wrong-way fail, and the last exit runs with Unity Ads not ready.
		Play ("click Level1", "enter Wrong", "click Replay", "click Level1", "enter Wrong", "click Replay");
		Advertisement.ready = false;
		Play ("click Level1", "enter Wrong", "click Replay");
		string[] ads = output.ToString ().Split ('\n').Where (l => l.StartsWith ("ad: ")).ToArray ();
		// One ad per exit, in this order: Next, Replay, Replay, Replay.
		Assert.Equal (new[] { "ad: Unity Ads", "ad: AdMob", "ad: Chartboost at LevelsScene", "ad: AdMob" }, ads);
		Advertisement.ready = true;
		Play ("click Level1", "click Pause", "wait 0.2", "click MainMenu");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.EndsWith ("ad: Unity Ads\nloaded scene MainMenu\n", output.ToString ());
	}
}
