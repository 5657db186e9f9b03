/*
 * Plays the HornSound object's audio while a pointer is held on this element and stops it on
 * release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class HornScript : MonoBehaviour , IPointerDownHandler,IPointerUpHandler
{
	public void OnPointerDown (PointerEventData  eventData) 
	{
		GameObject.Find("HornSound").GetComponent<AudioSource> ().Play();
	}

	
	public void OnPointerUp (PointerEventData  eventData) 
	{
		GameObject.Find("HornSound").GetComponent<AudioSource> ().Stop();
	}	
}
