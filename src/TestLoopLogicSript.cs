/*
 * Leads the player through Destinations in order, keeping only the current one active. Touching a
 * trigger tagged Destination plays the Coin sound and activates the next one.
 */
using UnityEngine;

public class TestLoopLogicSript : MonoBehaviour {


	public GameObject[] Destinations;
	public int index;

	// Use this for initialization
	void Start () 
	{
		index =0;
		ActiveNextGOB (index);
	}

	// Update is called once per frame
	void Update () 
	{
		if(index >= Destinations.Length)
		{
			GameObject.FindWithTag("Destination").GetComponent<Renderer>().enabled=false;
			Debug.Log("Level COmplete");
		}
	}

	public void OnTriggerEnter(Collider trig)
	{
		if(trig.gameObject.tag=="Destination")
		{
			GameObject.Find("Coin").GetComponent<AudioSource>().Play();
			index=index+1;
			// With three destinations, the third hit makes index 3, so none is activated. The last
			// one stays active, and Update hides its renderer every frame.
			if(index < Destinations.Length)
			{				
				ActiveNextGOB(index);
			}
			print (index);
		}
	}

	private void ActiveNextGOB(int activeIndex)
	{
		for (int i=0; i<Destinations.Length;i++) 
		{
			if(i==activeIndex )
			{				
				Destinations[i].SetActive(true);
			}
			else
			{
				Destinations[i].SetActive(false);
			}
		}
		
	}
}
