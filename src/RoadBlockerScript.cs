/*
 * Lets the rigidbody fall and settle for one second, then makes it kinematic so it stays put.
 */
using UnityEngine;
using System.Collections;

public class RoadBlockerScript : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(wait());
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds(1);
		gameObject.GetComponent<Rigidbody>().isKinematic = true;
	}
}
