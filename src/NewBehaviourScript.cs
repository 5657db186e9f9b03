/*
 * Moves the object tagged Player by overwriting its rigidbody velocity each physics step from the
 * two input axes, with vertical speed forced to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class NewBehaviourScript : MonoBehaviour 
{
	public Rigidbody rb;

	// Use this for initialization
	void Start () 
	{		
		rb = GameObject.FindWithTag ("Player").GetComponent<Rigidbody>();
	}
	
	void FixedUpdate () 
	{
		float h = CF2Input.GetAxis ("Horizontal");
		float v = CF2Input.GetAxis ("Vertical");
		rb.velocity = new Vector3 (h,  0, v);
	}
}
