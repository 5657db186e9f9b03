/*
 * Controls the in-level buttons and the look of the scene. Start activates the bike model matching
 * GameManager.Instance.Vehicle and points the main camera's SmoothFollow at it. Update re-finds
 * the Player each frame and applies ambient light, skybox and rain for GameManager.Instance.Mode,
 * which the four mode buttons set. Pause, resume and the mode panel work by setting Time.timeScale
 * and AudioListener.volume. NextBtn and ReplayBtn share a static counter that rotates which ad
 * network is asked for an interstitial before LevelsSelection loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GamePlayButtons : MonoBehaviour 
{
	/// <summary>
	/// Static, so the ad rotation carries across scene loads. At 0 it tries Unity Ads and falls
	/// back to AdMob; 1 uses AdMob; 2 uses Chartboost and resets to 0.
	/// </summary>
	private static int Counter=0;
	public GameObject Bike1;
	public GameObject Bike2;
	public GameObject Bike3;
	public GameObject Bike4;
	public GameObject Cam1;
	/// <summary>
	/// Cam2 and Player are refreshed in Update, so CamChange and LightsButton act on the bike found
	/// in the latest frame.
	/// </summary>
	GameObject Cam2;
	int camState;
	public Material SkyEarlyDusk;
	public Material AfterNoon;
	public Material RainyNoon;
	Transform Player;
	public GameObject PausePanel;
	int a;
	public GameObject ModePanel;
	GameObject Cam;
	public GameObject Rain;
	public GameObject DLight;
	public GameObject Loading;
	public int Lite;
	public Button LightingButton;
	public Sprite sp1, sp2;

	void Awake ()
	{
		StartCoroutine(waitforstart());
		// Found in Awake so that Start can set its follow target.
		Cam = GameObject.FindWithTag("MainCamera");		
	}
	// Use this for initialization
	void Start () 
	{
		Lite = 0;
		// If Vehicle is still 0, for instance when this scene is opened without the selection
		// screen, no bike is activated here.
		if (GameManager.Instance.Vehicle == 1) 
		{
			Bike1.SetActive (true);
			Cam.GetComponent<SmoothFollow>().target=Bike1.transform;
		}
		if (GameManager.Instance.Vehicle == 2) 
		{		
			Bike2.SetActive (true);
			Cam.GetComponent<SmoothFollow>().target=Bike2.transform;
		}
		if (GameManager.Instance.Vehicle == 3) 
		{	
			Bike3.SetActive (true);
			Cam.GetComponent<SmoothFollow>().target=Bike3.transform;
		}
		if (GameManager.Instance.Vehicle == 4) 
		{		
			Bike4.SetActive (true);
			Cam.GetComponent<SmoothFollow>().target=Bike4.transform;
		}
		AudioListener.volume=1;
		Time.timeScale=1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Player = GameObject.FindWithTag ("Player").transform;
		Cam2 = Player.FindChild ("Camera").gameObject;

		// Modes 1 and 2 use the afternoon sky at ambient 0.5, and modes 3 and 4 the dusk sky at
		// 0.3; the even modes turn rain on. Mode 0 matches no branch and leaves the scene's own
		// settings.
		if(GameManager.Instance.Mode==1)
		{
			RenderSettings.ambientLight=new Color(0.5f,0.5f,0.5f);
			RenderSettings.skybox =AfterNoon;		
			Rain.SetActive(false);
		}
		if(GameManager.Instance.Mode==2)
		{
			RenderSettings.ambientLight=new Color(0.5f,0.5f,0.5f);
			RenderSettings.skybox =AfterNoon;		
			Rain.SetActive(true);
		}
		if(GameManager.Instance.Mode==3)
		{
			RenderSettings.ambientLight=new Color(0.3f,0.3f,0.3f);
			RenderSettings.skybox =SkyEarlyDusk;		
			Rain.SetActive(false);
		}
		if(GameManager.Instance.Mode==4)
		{
			RenderSettings.ambientLight=new Color(0.3f,0.3f,0.3f);
			RenderSettings.skybox =SkyEarlyDusk;		
			Rain.SetActive(true);
		}
	}

	public void PauseBtn()
	{
		StartCoroutine (waitpause ());
	}

	public void ResumeBtn()
	{
		Time.timeScale = 1;
		AudioListener.volume=1;
		PausePanel.SetActive(false);
	}
	
	public void NextBtn()
	{		
		if(Counter==0)
		{
			if (Advertisement.IsReady()) 
			{
				StartCoroutine(ShowAd());
			}
			else
			{
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			}
			Counter=Counter+1;
		}
		else if(Counter==1)
		{
			GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			Counter=Counter+1;
		}
		else if(Counter==2)
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.locationFromName("LevelsScene"));
			Counter=0;
		}
		Application.LoadLevel	("LevelsSelection");
	}
	public void ReplayBtn()
	{
		if(Counter==0)
		{
			if (Advertisement.IsReady()) 
			{
				StartCoroutine(ShowAd());
			}
			else
			{
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			}
			Counter=Counter+1;
		}
		else if(Counter==1)
		{
			GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			Counter=Counter+1;
		}
		else if(Counter==2)
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.locationFromName("LevelsScene"));
			Counter=0;
		}
		Application.LoadLevel	("LevelsSelection");
	}
	public void MainMenuBtn()
	{
		Time.timeScale = 1;
		Application.LoadLevel	("MainMenu");
		StartCoroutine (ShowAd ());
	}

	IEnumerator waitpause()
	{
		// WaitForSeconds counts scaled time, so this delay runs while time still moves; volume and
		// timeScale are zeroed only after it ends.
		yield return new WaitForSeconds(0.2f);
		AudioListener.volume=0;
		PausePanel.SetActive(true);
		Time.timeScale = 0;	
	}
	public void OKBtn()
	{
		Time.timeScale = 1;
		GameObject.Find("RCCCanvas").GetComponent<timerscript>().enabled  = true;
	}

	public void ModeChange()
	{
		// Time stops while the panel is open. Each of the four mode methods closes the panel and
		// restores timeScale to 1.
		Time.timeScale = 0;	
		ModePanel.SetActive(true);
	}

	public void DayMode()
	{
		DLight.SetActive(true);
		GameManager.Instance.Mode = 1;
		ModePanel.SetActive(false);
		Time.timeScale = 1;	
	}
	public void RainyDayMode()
	{
		DLight.SetActive(true);
		GameManager.Instance.Mode = 2;
		ModePanel.SetActive(false);
		Time.timeScale = 1;	
	}
	public void NightMode()
	{
		DLight.SetActive(false);
		GameManager.Instance.Mode = 3;
		ModePanel.SetActive(false);	
		Time.timeScale = 1;	
	}
	public void RainyNightMode()
	{
		DLight.SetActive(false);
		GameManager.Instance.Mode = 4;
		ModePanel.SetActive(false);	
		Time.timeScale = 1;	
	}

	IEnumerator waitforstart()
	{		
		Loading.SetActive(true);
		yield return new WaitForSeconds(4);
		Loading.SetActive(false);
	}
	public void LightsButton()
	{
		// Lite alternates. The first press enables the Player's Spotlight child and shows sp1; the
		// second disables it, shows sp2 and resets Lite to 0.
		Lite++;
		if(Lite==1)
		{
			Player.FindChild("Spotlight").gameObject.GetComponent<Light>().enabled=true;
			LightingButton.GetComponent<Image>().sprite=sp1;
		}
		if(Lite==2)
		{
			Player.FindChild("Spotlight").gameObject.GetComponent<Light>().enabled=false;
			LightingButton.GetComponent<Image>().sprite=sp2;
			Lite=0;
		}
	}
	IEnumerator ShowAd(){
		// Polls once per frame until an ad is ready. The loop ends only then or when this object
		// is destroyed.
		while (!Advertisement.IsReady())
		{
			yield return null;
		}
		Advertisement.Show();
	}

	public void CamChange()
	{
		// camState alternates between 1 (the bike's own camera) and 2 (Cam1), then resets to 0.
		camState++;
		if(camState==1)
		{
			Cam2.SetActive(true);
			Cam1.SetActive(false);
		}
		if(camState==2)
		{
			Cam1.SetActive(true);
			Cam2.SetActive(false);
			camState=0;
		}
	}
}
