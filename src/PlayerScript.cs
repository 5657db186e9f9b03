/*
 * Handles the player's collisions and triggers. Hitting a Fence drains the PowerBar fill and
 * enables timerscript1 on Canvas; leaving the fence disables that timer and sets
 * GameManager.Instance.timerint to 1. Update fails the level once the fill reaches 0. Start,
 * Finish, Water and Wrong triggers start the timer, run the finish sequence, run the water
 * sequence, or fail the level at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlayerScript : MonoBehaviour 
{
	public Image PowerBar;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Checked every frame, so LevelFail repeats each frame once the bar is empty. It only sets
		// values and shows a panel, so the repeats change nothing.
		if(PowerBar.GetComponent<Image>().fillAmount <= 0f)
		{
			GameObject.Find("Canvas").GetComponent<GameStates>().LevelFail();
		}
	}

	public void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag == "Fence")
		{
			print("Fence");
			// From a full bar of 1, twenty fence hits at 0.05 each empty it.
			PowerBar.GetComponent<Image>().fillAmount -= 0.05f;
		}

		if(col.collider.tag == "Fence")
		{
			print("Fence2");
			GameObject.Find("Canvas").GetComponent<timerscript1>().enabled = true;
		}
	}
	public void OnCollisionExit(Collision Coll)
	{
		if(Coll.collider.tag == "Fence")
		{
			GameObject.Find("Canvas").GetComponent<timerscript1>().enabled = false;
			GameManager.Instance.timerint  = 1;

		}
	}
	public void OnTriggerEnter(Collider trig)
	{
		if(trig.gameObject.tag=="Start")
		{
			GameObject.Find("Canvas").GetComponent<timerscript>().enabled = true;
		}
		if(trig.gameObject.tag=="Finish")
		{
			StartCoroutine (waittocomplete ());

		}
		if(trig.gameObject.tag=="Water")
		{
			StartCoroutine (waitforwater ());
		}
		if(trig.gameObject.tag=="Wrong")
		{
			GameObject.Find("Canvas").GetComponent<GameStates>().LevelFail();
		}

	}
	/// <summary>
	/// The timer stops at once, and the freeze, sound, particles and orbiting camera follow 2 s
	/// later. LevelComplete runs after 10 more seconds and adds its own 2 s, so the panel appears
	/// about 14 s after the finish.
	/// </summary>
	IEnumerator waittocomplete()
	{
		GameObject.Find("Canvas").GetComponent<timerscript>().enabled = false;
		yield return new WaitForSeconds (2);
		gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		GameObject.Find("CompleteSound").GetComponent<AudioSource>().Play();
		GameObject.Find("GamePlay").GetComponent<AudioSource>().volume=0;
		gameObject.transform.FindChild ("Particle1").gameObject.SetActive (true);
		gameObject.transform.FindChild ("Particle2").gameObject.SetActive (true);
		GameObject.Find ("Main Camera").GetComponent<CamRotation> ().enabled = true;
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().enabled = false;
		yield return new WaitForSeconds (10);		
		GameObject.Find("Canvas").GetComponent<GameStates>().LevelComplete();
	}
	IEnumerator waitforwater()
	{
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().enabled = false;
		GameObject.Find ("WaterSound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.2f);
		gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		yield return new WaitForSeconds (2);
		GameObject.Find("Canvas").GetComponent<GameStates>().LevelFail();
	}
}
