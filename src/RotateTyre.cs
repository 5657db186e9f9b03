using UnityEngine;

public class RotateTyre : MonoBehaviour 
{
	public Vector3 rotation;

	// Update is called once per frame
	void Update () 
	{
		// Rotates by this many degrees per frame, not per second, so spin speed follows the frame
		// rate.
		transform.Rotate (rotation);
	}
}
