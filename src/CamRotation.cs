using UnityEngine;

/// <summary>
/// The finish camera. While enabled it orbits the Player-tagged bike, looking at it.
/// </summary>
public class CamRotation : MonoBehaviour 
{
	public float distance = 10.0f;
	public float height = 5.0f;
	public float speed = 20.0f;
	float angle;

	void LateUpdate () 
	{
		Transform target = GameObject.FindWithTag ("Player").transform;
		angle += speed * Time.deltaTime;
		transform.position = target.position + Quaternion.Euler (0, angle, 0) * new Vector3 (0, height, -distance);
		transform.LookAt (target);
	}
}
