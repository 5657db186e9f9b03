/*
 * Shows the end-of-level panels. LevelFail freezes time and mutes audio at once. LevelComplete
 * does the same after 2 s, makes the Player kinematic and, once per scene, rewards a new best
 * level.
 */
using UnityEngine;
using System.Collections;

public class GameStates : MonoBehaviour 
{
	public GameObject LevelCompPanel, LevelFailPanel;
	int counter1;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void LevelComplete()
	{
		StartCoroutine(Waittocomplete());
	}

	public void LevelFail()
	{
		Time.timeScale = 0;
		LevelFailPanel.SetActive(true);
		AudioListener.volume=0;
	}
	IEnumerator Waittocomplete()
	{
		yield return new WaitForSeconds (2);
		Time.timeScale = 0;
		GameObject.FindWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;
		LevelCompPanel.SetActive(true);	
		AudioListener.volume=0;

		if(counter1 == 0)
		{
			if(Application.loadedLevelName != "Level10")
			{
				// Example: finishing build index 3 with opl at 2 adds 100 cash and stores 3;
				// finishing it again pays nothing.
				if(PlayerPrefs.GetInt("opl") < Application.loadedLevel)
				{
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash") + 100);
					PlayerPrefs.SetInt("opl", Application.loadedLevel);	
				}
			}
			counter1 = 1;
		}
	}
}
