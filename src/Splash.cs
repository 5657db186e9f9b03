using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// WaitForSeconds uses scaled time; at timeScale 0 the menu would never load.
		Time.timeScale=1;
		StartCoroutine (Wait ());
	
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
	
	IEnumerator Wait () 
	{
		yield return new WaitForSeconds(3);
		Application.LoadLevel("MainMenu");
	}
}
