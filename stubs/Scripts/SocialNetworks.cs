// Stand-in for the device's share sheet: prints what it would share.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Engine.Print("[share] " + title + " " + url);
	}
}
