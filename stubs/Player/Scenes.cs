// Stand-in for the Unity scene files: builds each scene in code with only the objects, names, tags
// and wiring that the scripts look up. No art.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register ()
	{
		Application.scenes.Clear ();
		Application.scenes.Add (("Splash", SplashScene));
		for (int i = 1; i <= 10; i++)
			Application.scenes.Add (("Level" + i, LevelScene));
		Application.scenes.Add (("MainMenu", MenuScene));
		Application.scenes.Add (("BikeSelection", BikeScene));
		Application.scenes.Add (("LevelsSelection", LevelsScene));
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent ? parent.transform : null;
		go.SetActive (active);
		go.tag = tag;
		return go;
	}

	static Button MakeButton (string name, GameObject parent, Action onClick)
	{
		Button button = Make (name, parent).AddComponent<Button> ();
		button.onClick = onClick;
		return button;
	}

	static Text MakeText (string name, GameObject parent, string text)
	{
		Text label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static void SplashScene ()
	{
		Make ("Splash").AddComponent<Splash> ();
	}

	static void MenuScene ()
	{
		MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
		MakeButton ("Play", null, menu.PlayBtn);
		MakeButton ("RateUs", null, menu.RateUs);
		MakeButton ("MoreFun", null, menu.MoreFun);
		MakeButton ("Exit", null, menu.Exit);
	}

	static void BikeScene ()
	{
		CarSelection cars = Make ("CarSelection").AddComponent<CarSelection> ();
		cars.Car1 = Make ("Car1", null, false);
		cars.Car2 = Make ("Car2", null, false);
		cars.Car3 = Make ("Car3", null, false);
		cars.Car4 = Make ("Car4", null, false);
		cars.tag2 = MakeText ("tag2", null, "250").gameObject;
		cars.tag3 = MakeText ("tag3", null, "500").gameObject;
		cars.tag4 = MakeText ("tag4", null, "750").gameObject;
		cars.CashCount = MakeText ("CashCount", null, "");
		cars.Previous = MakeButton ("Previous", null, cars.PreviousBtn).gameObject;
		cars.Next = MakeButton ("Next", null, cars.NextBtn).gameObject;
		cars.Play = MakeButton ("Play", null, cars.PlayNextBtn).gameObject;
		MakeButton ("Back", null, cars.BackBtn);
		Make ("ButtonSound").AddComponent<AudioSource> ();
	}

	static void LevelsScene ()
	{
		LevelsSceneScript script = Make ("LevelsSceneScript").AddComponent<LevelsSceneScript> ();
		Action[] loads = { script.Level1, script.Level2, script.Level3, script.Level4, script.Level5, script.Level6, script.Level7, script.Level8, script.Level9, script.Level10 };
		script.levels = new GameObject[loads.Length];
		for (int i = 0; i < loads.Length; i++)
		{
			Button button = MakeButton ("Level" + (i + 1), null, loads[i]);
			button.interactable = false;
			MakeText ("Text", button.gameObject, (i + 1).ToString ()).enabled = false;
			script.levels[i] = button.gameObject;
		}
		script.Loading = Make ("Loading", null, false);
		MakeButton ("Back", null, script.Back);
	}

	static void LevelScene ()
	{
		GameObject canvas = Make ("Canvas");
		GameStates states = canvas.AddComponent<GameStates> ();
		GamePlayButtons buttons = canvas.AddComponent<GamePlayButtons> ();
		timerscript raceTimer = canvas.AddComponent<timerscript> ();
		raceTimer.enabled = false;
		raceTimer.TimerText = MakeText ("RaceTime", canvas, "0:00");
		timerscript1 fenceTimer = canvas.AddComponent<timerscript1> ();
		fenceTimer.enabled = false;
		fenceTimer.TimerText = MakeText ("FenceTime", canvas, "0");
		Image powerBar = Make ("PowerBar", canvas).AddComponent<Image> ();
		buttons.Loading = Make ("Loading", canvas, false);
		MakeButton ("Pause", canvas, buttons.PauseBtn);
		MakeButton ("Mode", canvas, buttons.ModeChange);
		buttons.LightingButton = MakeButton ("Lights", canvas, buttons.LightsButton);
		buttons.LightingButton.gameObject.AddComponent<Image> ();
		// Sprites here, like the materials below, carry only a name, which is all that the scripts
		// and Show compare or print; Unity builds a sprite from a texture and a material from a
		// shader.
		buttons.sp1 = new Sprite { name = "sp1" };
		buttons.sp2 = new Sprite { name = "sp2" };
		MakeButton ("Camera", canvas, buttons.CamChange);
		MakeButton ("OK", canvas, buttons.OKBtn);
		Make ("Horn", canvas).AddComponent<HornScript> ();
		buttons.PausePanel = Make ("PausePanel", canvas, false);
		MakeButton ("Resume", buttons.PausePanel, buttons.ResumeBtn);
		MakeButton ("MainMenu", buttons.PausePanel, buttons.MainMenuBtn);
		buttons.ModePanel = Make ("ModePanel", canvas, false);
		MakeButton ("Day", buttons.ModePanel, buttons.DayMode);
		MakeButton ("RainyDay", buttons.ModePanel, buttons.RainyDayMode);
		MakeButton ("Night", buttons.ModePanel, buttons.NightMode);
		MakeButton ("RainyNight", buttons.ModePanel, buttons.RainyNightMode);
		states.LevelCompPanel = Make ("LevelCompPanel", canvas, false);
		MakeButton ("Next", states.LevelCompPanel, buttons.NextBtn);
		MakeButton ("MainMenu", states.LevelCompPanel, buttons.MainMenuBtn);
		states.LevelFailPanel = Make ("LevelFailPanel", canvas, false);
		MakeButton ("Replay", states.LevelFailPanel, buttons.ReplayBtn);
		MakeButton ("MainMenu", states.LevelFailPanel, buttons.MainMenuBtn);

		GameObject rcc = Make ("RCCCanvas");
		timerscript rccTimer = rcc.AddComponent<timerscript> ();
		rccTimer.enabled = false;
		rccTimer.TimerText = MakeText ("Time", rcc, "0:00");

		buttons.Cam1 = Make ("Main Camera", null, true, "MainCamera");
		buttons.Cam1.AddComponent<Camera> ();
		buttons.Cam1.AddComponent<SmoothFollow> ();
		buttons.Cam1.AddComponent<CamRotation> ().enabled = false;

		GameObject[] destinations = new GameObject[3];
		for (int i = 0; i < destinations.Length; i++)
		{
			destinations[i] = Make ("Destination" + (i + 1), null, true, "Destination");
			// The Collider has no shape, so triggers and collisions happen only when a command
			// such as enter, hit or leave is typed.
			destinations[i].AddComponent<Renderer> ();
			destinations[i].AddComponent<Collider> ();
		}
		GameObject[] bikes = new GameObject[4];
		for (int i = 0; i < bikes.Length; i++)
		{
			bikes[i] = Make ("Bike" + (i + 1), null, false, "Player");
			bikes[i].AddComponent<Rigidbody> ();
			bikes[i].AddComponent<PlayerScript> ().PowerBar = powerBar;
			bikes[i].AddComponent<NewBehaviourScript> ();
			bikes[i].AddComponent<TestLoopLogicSript> ().Destinations = destinations;
			Make ("Camera", bikes[i], false).AddComponent<Camera> ();
			Make ("Spotlight", bikes[i]).AddComponent<Light> ().enabled = false;
			Make ("Particle1", bikes[i], false);
			Make ("Particle2", bikes[i], false);
			Make ("Tyre", bikes[i]).AddComponent<RotateTyre> ().rotation = new Vector3 (10, 0, 0);
		}
		buttons.Bike1 = bikes[0];
		buttons.Bike2 = bikes[1];
		buttons.Bike3 = bikes[2];
		buttons.Bike4 = bikes[3];

		foreach (string tag in new[] { "Fence", "Start", "Finish", "Water", "Wrong" })
			Make (tag, null, true, tag).AddComponent<Collider> ();
		buttons.Rain = Make ("Rain", null, false);
		buttons.DLight = Make ("DLight");
		buttons.DLight.AddComponent<Light> ();
		foreach (string sound in new[] { "HornSound", "CompleteSound", "GamePlay", "WaterSound", "Coin" })
			Make (sound).AddComponent<AudioSource> ();
		Make ("Admob", null, true, "Admob").AddComponent<AdmobAds> ();

		GameObject environment = Make ("Environment");
		GameObject.all.Remove (environment);
		GameObject blocker = Make ("RoadBlocker", environment);
		GameObject.all.Remove (blocker);
		blocker.AddComponent<Rigidbody> ();
		blocker.AddComponent<RoadBlockerScript> ();
		Make ("EnvironmentInstantiate").AddComponent<EnvironmentInstantiate> ().Environment = environment;

		buttons.AfterNoon = new Material { name = "AfterNoon" };
		buttons.SkyEarlyDusk = new Material { name = "SkyEarlyDusk" };
		buttons.RainyNoon = new Material { name = "RainyNoon" };
	}
}
