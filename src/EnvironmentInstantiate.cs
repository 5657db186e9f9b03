/*
 * Spawns a copy of Environment at this object's position and rotation in Awake.
 */
using UnityEngine;

public class EnvironmentInstantiate : MonoBehaviour {

	public GameObject Environment;

	// Use this for initialization
	void Awake () 
	{
		Instantiate(Environment,transform.position,transform.rotation);
	}

}
