using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fence timer. While enabled it counts the whole seconds of fence contact in
/// GameManager.Instance.timerint.
/// </summary>
public class timerscript1 : MonoBehaviour 
{
	public Text TimerText;
	float time;

	// Update is called once per frame
	void Update () 
	{
		time += Time.deltaTime;
		if (time >= 1)
		{
			time -= 1;
			GameManager.Instance.timerint++;
		}
		TimerText.text = GameManager.Instance.timerint.ToString ();
	}
}
