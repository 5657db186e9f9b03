// Stand-in for the Unity player: registers the scenes in build order, loads the first, and turns
// each typed command into input for the frames that follow it. What the device would show is
// printed as it happens, and `show` prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		Start ();
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null)
		{
			try
			{
				Run (line);
			}
			catch (Exception e)
			{
				Console.WriteLine (e.Message);
			}
		}
	}

	public static void Start ()
	{
		Scenes.Register ();
		Application.quit = false;
		Application.LoadLevel (0);
		Application.Frame ();
	}

	/// <summary>Runs one command, then a frame; `wait` runs the frames of that many seconds instead.</summary>
	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		GameObject player = GameObject.FindWithTag ("Player");
		GameObject other = GameObject.FindWithTag (arg);
		int frames = 1;
		switch (words.FirstOrDefault ())
		{
		case "click":
			Button button = GameObject.all.Where (g => g.name == arg && g.activeInHierarchy).Select (g => g.GetComponent<Button> ()).FirstOrDefault (b => b != null);
			if (button == null || !button.interactable)
				Console.WriteLine (button == null ? "no button " + arg : arg + " is locked");
			else
				button.onClick ();
			break;
		case "key":
			CF2Input.pressed = Enum.Parse<KeyCode> (arg, true);
			CF2Input.pressedFrame = Time.frameCount + 1;
			break;
		case "axis":
			CF2Input.axes[arg] = float.Parse (words[2], CultureInfo.InvariantCulture);
			break;
		case "hold":
			GameObject.Find (arg).GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ());
			break;
		case "release":
			GameObject.Find (arg).GetComponent<IPointerUpHandler> ().OnPointerUp (new PointerEventData ());
			break;
		case "hit":
			// Only the player's scripts get this message, and the Collision carries nothing but
			// the other collider; Unity's physics would notify both bodies and fill in contacts
			// and velocity.
			player.SendMessage ("OnCollisionEnter", new Collision { collider = other.GetComponent<Collider> () });
			break;
		case "leave":
			player.SendMessage ("OnCollisionExit", new Collision { collider = other.GetComponent<Collider> () });
			break;
		case "enter":
			player.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
			break;
		case "wait":
			// A second is 64 frames, the fixed step of Frame, whereas a real player's frame time
			// varies; a value that rounds to 0 runs no frame at all.
			frames = (int)Math.Round (float.Parse (arg, CultureInfo.InvariantCulture) * 64);
			break;
		case "show":
			Show ();
			break;
		case "quit":
			Application.Quit ();
			break;
		default:
			Console.WriteLine ("commands: click NAME, key NAME, axis NAME VALUE, hold NAME, release NAME, hit TAG, leave TAG, enter TAG, wait SECONDS, show, quit");
			break;
		}
		for (int i = 0; i < frames && !Application.quit; i++)
			Application.Frame ();
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevelName);
		foreach (GameObject go in GameObject.all.Where (g => g.activeInHierarchy))
		{
			int depth = 0;
			for (Transform t = go.transform.parent; t != null; t = t.parent)
				depth++;
			IEnumerable<string> seen = go.components.Select (Describe).Where (s => s != null);
			Console.WriteLine (new string (' ', 2 * depth + 2) + go.name + (seen.Any () ? ": " + string.Join (", ", seen) : ""));
		}
		Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "timeScale {0}, volume {1}, ambient light {2}, skybox {3}, Cash {4}, opl {5}",
			Time.timeScale, AudioListener.volume, RenderSettings.ambientLight, RenderSettings.skybox ? RenderSettings.skybox.name : "none",
			PlayerPrefs.GetInt ("Cash"), PlayerPrefs.GetInt ("opl")));
	}

	static string Describe (Component c)
	{
		switch (c)
		{
		case Text text:
			return text.enabled ? "'" + text.text + "'" : null;
		case Button button:
			return button.interactable ? "button" : "button, locked";
		case Image image:
			return string.Format (CultureInfo.InvariantCulture, "fill {0:0.00}", image.fillAmount) + (image.sprite ? ", sprite " + image.sprite.name : "");
		case Light light:
			return light.enabled ? "light on" : "light off";
		case AudioSource sound:
			return (sound.isPlaying ? "playing" : "silent") + (sound.volume < 1 ? ", volume " + sound.volume : "");
		case Rigidbody body:
			return "at " + body.transform.position + (body.isKinematic ? ", frozen" : "");
		case Camera camera:
			return "camera at " + camera.transform.position;
		case Behaviour script when !script.enabled:
			return script.GetType ().Name + " off";
		case Transform t when t.eulerAngles.x + t.eulerAngles.y + t.eulerAngles.z != 0:
			return "turned " + t.eulerAngles;
		}
		return null;
	}
}
