/*
 * Runs the level select screen. Start enables the buttons up to the saved opl value, and each
 * LevelN method loads build index N and shows the loading panel. Escape returns to MainMenu, and
 * Back loads BikeSelection and waits for a Unity ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using ControlFreak2;

public class LevelsSceneScript : MonoBehaviour 
{
	public static int Counter = 0;
	public GameObject[] levels;
	public GameObject Loading;

	void Start () 
	{
		Time.timeScale=1;
		AudioListener.volume=1;
		int highestCompleted;
		highestCompleted = PlayerPrefs.GetInt("opl");
		// The bound is inclusive: opl 0, which includes a missing key, unlocks levels[0] only,
		// while opl 3 unlocks levels[0] to levels[3]. The array needs at least opl + 1 entries or
		// indexing throws.
		for(int i=0;i<=highestCompleted;i++)
		{
			levels[i].GetComponent<UnityEngine.UI.Button>().interactable=true;
			levels[i].transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().enabled=true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (CF2Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.LoadLevel	("MainMenu");
		}
	}

	public void Level1()
	{
		// Loads by build index, so the level scenes must stay at indices 1 to 10 in the build
		// list.
		Application.LoadLevel	(1);
		Loading.SetActive (true);
	}

	public void Level2()
	{
		Application.LoadLevel	(2);
		Loading.SetActive (true);
	}

	public void Level3()
	{	
		Application.LoadLevel	(3);
		Loading.SetActive (true);
	}

	public void Level4()
	{
		Application.LoadLevel	(4);
		Loading.SetActive (true);
	}

	public void Level5()
	{
		Application.LoadLevel	(5);
		Loading.SetActive (true);
	}
	
	public void Level6()
	{
		Application.LoadLevel	(6);
		Loading.SetActive (true);
	}
	
	public void Level7()
	{
		Application.LoadLevel	(7);
		Loading.SetActive (true);
	}
	
	public void Level8()
	{		
		Application.LoadLevel	(8);
		Loading.SetActive (true);
	}
	
	public void Level9()
	{		
		Application.LoadLevel	(9);
		Loading.SetActive (true);
	}
	
	public void Level10()
	{
		Application.LoadLevel	(10);
		Loading.SetActive (true);
	}

	public void Back()
	{
		Application.LoadLevel("BikeSelection");
		Loading.SetActive(true);
		StartCoroutine (ShowAd ());
	}
	
	IEnumerator ShowAd(){
		while (!Advertisement.IsReady()) {
			yield return null;
		}
		Advertisement.Show();
	}
}
