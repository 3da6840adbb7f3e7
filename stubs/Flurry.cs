// Stand-in for Prime31's Flurry analytics binding: it prints the session start.
using UnityEngine;

public static class FlurryBinding
{
	/// <summary>
	/// The key is ignored here; the real binding starts the Flurry session with it.
	/// </summary>
	public static void startSession(string apiKey)
	{
		Debug.Log("[flurry] session started");
	}
}
