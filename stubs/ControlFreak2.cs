// Stand-in for the ControlFreak2 touch-input plug-in: keys and axes come from the player's typed
// `key` and `axis` commands.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		/// <summary>The key typed, down only in the frame that follows the command.</summary>
		public static KeyCode pressed;
		public static int pressedFrame;
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return pressed == key && pressedFrame == Time.frameCount;
		}

		public static float GetAxis (string axisName)
		{
			float value;
			axes.TryGetValue (axisName, out value);
			return value;
		}
	}
}
