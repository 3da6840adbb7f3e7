// The Unity player's part: builds the scenes, runs the frames and turns typed commands into touches and keys.
using System;
using System.Globalization;
using UnityEngine;

public class Host
{
	/// <summary>
	/// One frame is 1/30 s, so "wait 1" runs Math.Round(1 / (1/30f)) = 30 frames, and "wait 0.01"
	/// rounds 0.3 down to 0 frames.
	/// </summary>
	public const float c_fFrame = 1 / 30f;

	public Host(int nWidth, int nHeight)
	{
		Screen.width = nWidth;
		Screen.height = nHeight;
		Application.AddScene("MainMenu", Scenes.MainMenu);
		Application.AddScene("Game Scene", delegate { Scenes.Game(false); });
		Application.AddScene("Speed Scene", delegate { Scenes.Game(true); });
		Application.Start("MainMenu");
		// One frame runs here, so the first scene's Awake and Start calls happen before any typed
		// command.
		Application.Frame(c_fFrame);
	}

	public static void Main(string[] args)
	{
		// The size is "WIDTHxHEIGHT"; an argument without an 'x' or with a non-number throws
		// before any scene is built.
		string[] size = (args.Length > 0 ? args[0] : "320x480").Split('x');
		Host host = new Host(int.Parse(size[0]), int.Parse(size[1]));
		string sLine;
		// Reading stops at end of input or on "quit", and Quit runs in both cases.
		while((sLine = Console.ReadLine()) != null && host.Command(sLine))
		{
		}
		Application.Quit();
	}

	//Runs one typed command; false on quit
	public bool Command(string sLine)
	{
		string[] words = sLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string sVerb = words.Length > 0 ? words[0] : "";
		float fValue;
		KeyCode key;
		// Only a bare "quit" quits; a blank line gives the verb "" and is logged as unknown.
		if(sVerb == "quit" && words.Length == 1)
			return false;
		if(sVerb == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
		{
			for(int i = (int)Math.Round(fValue / c_fFrame); i > 0; i--)
				Application.Frame(c_fFrame);
		}
		else if(sVerb == "key" && words.Length == 2 && Enum.TryParse(words[1], out key))
		{
			// The key counts as down for one frame only, because each frame clears the input at
			// its end.
			Input.SetKey(key);
			Application.Frame(c_fFrame);
		}
		else if(sVerb == "tap" && words.Length == 2)
		{
			// NaN marks a tap, so Press skips the Moved step.
			Press(words[1], float.NaN);
		}
		else if(sVerb == "drag" && words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
		{
			Press(words[1], fValue);
		}
		else
		{
			Debug.Log("[host] unknown command: " + sLine);
		}
		return true;
	}

	//A touch begins on the object, moves to screen x = fToX when given, and ends
	private void Press(string sName, float fToX)
	{
		GameObject go = GameObject.Find(sName);
		if(!go)
		{
			Debug.Log("[host] no object named " + sName);
			return;
		}
		Camera cam = Camera.main;
		Vector3 point = cam.WorldToScreenPoint(go.transform.position);
		Rect view = cam.rect;
		// The camera rect is in fractions of the screen; with rect (0,0,1,1) on 320x480 the point
		// must lie within x 0..320 and y 0..480.
		if(point.x < view.x * Screen.width || point.x > (view.x + view.width) * Screen.width || point.y < view.y * Screen.height || point.y > (view.y + view.height) * Screen.height)
		{
			Debug.Log("[host] " + sName + " is not on the screen");
			return;
		}
		Vector2 at = new Vector2(point.x, point.y);
		// Each phase gets its own frame, so scripts see Began, Moved and Ended in separate
		// Updates.
		Input.SetTouch(TouchPhase.Began, at);
		Application.Frame(c_fFrame);
		if(!float.IsNaN(fToX))
		{
			// Only x changes; the drag keeps the start's y.
			at.x = fToX;
			Input.SetTouch(TouchPhase.Moved, at);
			Application.Frame(c_fFrame);
		}
		Input.SetTouch(TouchPhase.Ended, at);
		Application.Frame(c_fFrame);
	}
}
