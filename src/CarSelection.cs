/*
 * Runs the car selection screen, showing one of four car models at a time. NextBtn and PreviousBtn
 * step CarNum and then redraw the models, price tags, navigation buttons and Play button. Cars 2,
 * 3 and 4 are playable only while the saved Cash is at least 250, 500 and 750. Count tracks the
 * car on screen, and PlayNextBtn copies it into GameManager.Instance.Vehicle before loading
 * LevelsSelection. Update refreshes the cash label from PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class CarSelection : MonoBehaviour
{	
	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Previous;
	public GameObject Next;
	public GameObject tag2;
	public GameObject tag3;
	public GameObject tag4;
	public Text CashCount;
	public GameObject Play;
	/// <summary>
	/// CarNum is the car being shown and is stepped by the buttons. Count is set beside it in each
	/// branch, and it is the only value PlayNextBtn reads.
	/// </summary>
	int CarNum;
	int Count;
	public bool isFirstTime;

	// Use this for initialization
	void Start () 
	{
		// Time scale and audio volume are restored here because the pause and level end code in
		// GamePlayButtons and GameStates leaves both at 0.
		Time.timeScale = 1;
		Previous.SetActive (false);
		AudioListener.volume = 1;
		CarNum = 1;
		Count = 1;
		// Only Car1 and the tags are set here, so Car2 to Car4 must start inactive in the scene
		// for just one car to appear.
		Car1.SetActive (true);
		tag2.SetActive (false);
		tag3.SetActive (false);
		tag4.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install shows 0 cash.
		CashCount.text = PlayerPrefs.GetInt ("Cash").ToString ();

		// P adds 100 to Cash. R deletes every PlayerPrefs key, which also clears the level
		// progress key opl that LevelsSceneScript reads.
		if (CF2Input.GetKeyDown(KeyCode.P))
		{
			PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
		}
		if (CF2Input.GetKeyDown(KeyCode.R))
		{
			PlayerPrefs.DeleteAll();
		}

	}

	public void NextBtn()
	{
		// Needs an active object named ButtonSound with an AudioSource; otherwise Find returns
		// null and the call throws.
		GameObject.Find("ButtonSound").GetComponent<AudioSource> ().Play ();
		if (CarNum <= 4)						
		{
			// The value is raised first and then matched, so pressing Next on car 1 runs the
			// CarNum == 2 branch.
			CarNum = CarNum + 1;
		
			if (CarNum == 1)
			{
				Car1.SetActive (true);
				Car2.SetActive (false);
				Car3.SetActive (false);
				Car4.SetActive (false);
				Play.GetComponent<Button>().interactable=true;
				tag2.SetActive (false);
				tag3.SetActive (false);
				tag4.SetActive (false);
				Previous.SetActive (false);
				Next.SetActive (true);
				Count = 1;
			}

			if (CarNum == 2) 
			{
				Car1.SetActive (false);
				Car2.SetActive (true);
				Car3.SetActive (false);
				Car4.SetActive (false);
				// Cash is compared, not spent. With Cash 300, car 2 is playable and tag2 is
				// hidden; with 200, Play is disabled and tag2 shows.
				if(PlayerPrefs.GetInt("Cash") <250)
				{
					Play.GetComponent<Button>().interactable=false;
					tag2.SetActive (true);
					tag3.SetActive (false);
					tag4.SetActive (false);
				}
				else
				{
					Play.GetComponent<Button>().interactable=true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
				}
				
				Previous.SetActive (true);
				Next.SetActive (true);
				Count = 2;
			}

			if (CarNum == 3) 
			{
				Car1.SetActive (false);
				Car2.SetActive (false);
				Car3.SetActive (true);
				Car4.SetActive (false);
				
				if(PlayerPrefs.GetInt("Cash") <500)
				{
					Play.GetComponent<Button>().interactable=false;
					tag2.SetActive (false);
					tag3.SetActive (true);
					tag4.SetActive (false);
				}
				else
				{
					Play.GetComponent<Button>().interactable=true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
				}

				Previous.SetActive (true);
				Next.SetActive (true);
				Count = 3;
			}

			if (CarNum == 4) 
			{
				Car1.SetActive (false);
				Car2.SetActive (false);
				Car3.SetActive (false);
				Car4.SetActive (true);

				if(PlayerPrefs.GetInt("Cash") <750) 	
				{
					Play.GetComponent<Button>().interactable=false;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (true);
				}
				else
				{
					Play.GetComponent<Button>().interactable=true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
				}
				Previous.SetActive (true);
				// Car 4 is the last one, so Next is hidden here and Previous is the only way back.
				Next.SetActive (false);
				Count = 4;
			}
		}
	}

	public void PreviousBtn()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource> ().Play ();
		if (CarNum <= 4)
		{
			// PreviousBtn lowers the index and then repeats the same per-car layouts as NextBtn,
			// so a change to any car's layout or price must be made in both methods.
			CarNum = CarNum - 1;

			if (CarNum == 1)
			{
				Car1.SetActive (true);
				Car2.SetActive (false);
				Car3.SetActive (false);
				Car4.SetActive (false);
				tag2.SetActive (false);
				tag3.SetActive (false);
				tag4.SetActive (false);
				Play.GetComponent<Button>().interactable=true;
				Previous.SetActive (false);
				Next.SetActive (true);
				Count = 1;
			}
			
			if (CarNum == 2) 
			{
				Car1.SetActive (false);
				Car2.SetActive (true);
				Car3.SetActive (false);
				Car4.SetActive (false);

				if(PlayerPrefs.GetInt("Cash") <250)
				{
					Play.GetComponent<Button>().interactable=false;
					tag2.SetActive (true);
					tag3.SetActive (false);
					tag4.SetActive (false);
				}
				else
				{
					Play.GetComponent<Button>().interactable=true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
				}

				Previous.SetActive (true);
				Next.SetActive (true);
				Count = 2;
			}
			
			if (CarNum == 3) 
			{
				Car1.SetActive (false);
				Car2.SetActive (false);
				Car3.SetActive (true);
				Car4.SetActive (false);

				if(PlayerPrefs.GetInt("Cash") <500)
				{
					Play.GetComponent<Button>().interactable=false;
					tag2.SetActive (false);
					tag3.SetActive (true);
					tag4.SetActive (false);
				}	
				else
				{
					Play.GetComponent<Button>().interactable=true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
				}
				Previous.SetActive (true);
				Next.SetActive (true);
				Count = 3;
			}
			
			if (CarNum == 4) 
			{
				Car1.SetActive (false);
				Car2.SetActive (false);
				Car3.SetActive (false);
				Car4.SetActive (true);

				if(PlayerPrefs.GetInt("Cash") <750)
				{
					Play.GetComponent<Button>().interactable=false;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (true);
				}
				else
				{
					Play.GetComponent<Button>().interactable=true;
					tag2.SetActive (false);
					tag3.SetActive (false);
					tag4.SetActive (false);
				}
				Previous.SetActive (true);
				Next.SetActive (false);
				Count = 4;
			}
		}
	}

	public void PlayNextBtn()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource> ().Play ();
		// Count becomes GameManager.Instance.Vehicle, which GamePlayButtons.Start uses to activate
		// one of Bike1 to Bike4 in the level.
		if(Count==1)
		{
			GameManager.Instance.Vehicle=1;
			
			print("Car1");
			Application.LoadLevel	("LevelsSelection");					
		}
		if(Count==2)
		{
			GameManager.Instance.Vehicle=2;
			
			print("Car2");
			Application.LoadLevel	("LevelsSelection");	
		}
		if(Count==3)
		{
			GameManager.Instance.Vehicle=3;
			
			print("Car3");
			Application.LoadLevel	("LevelsSelection");	
		}
		if(Count==4)
		{
			GameManager.Instance.Vehicle=4;
			
			print("Car4");
			Application.LoadLevel	("LevelsSelection");	
		}

	}

	public void BackBtn()
	{
		GameObject.Find("ButtonSound").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel	("MainMenu");
	}

}
