/*
 * Runs the main menu. It restores time scale and volume on start, loads BikeSelection from Play,
 * quits on Escape or Exit, and opens two external pages through Application.OpenURL.
 */
using UnityEngine;
using ControlFreak2;

public class MainMenu : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		Time.timeScale=1;
		AudioListener.volume=1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (CF2Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.Quit();
		}	
	}	

	public void PlayBtn()
	{
		Application.LoadLevel	("BikeSelection");
	}

	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.bikegame");
	}

	public void MoreFun()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void Exit()
	{
		Application.Quit ();
	}
}
