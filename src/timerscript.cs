using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race timer. While enabled it counts the elapsed scaled time and shows it as minutes:seconds.
/// </summary>
public class timerscript : MonoBehaviour 
{
	public Text TimerText;
	float time;

	// Update is called once per frame
	void Update () 
	{
		time += Time.deltaTime;
		TimerText.text = ((int)time / 60).ToString () + ":" + ((int)time % 60).ToString ("00");
	}
}
