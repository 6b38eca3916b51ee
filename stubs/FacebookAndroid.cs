// Stand-in for the Facebook Android plugin (FacebookAndroid, FacebookAndroidManager). The Facebook
// sign-in service is not rebuilt: the login dialog logs its request and reports a completed login;
// the post dialog logs the fields it would show.
using System;
using UnityEngine;

public static class FacebookAndroid
{
	static string appId;

	public static void init(string appId) { FacebookAndroid.appId = appId; }

	public static void showLoginDialog(string[] permissions)
	{
		Debug.Log("Facebook login for app " + appId + ", permissions: " + string.Join(", ", permissions));
		FacebookAndroidManager.Succeed();
	}

	public static void showPostMessageDialogWithOptions(string link, string linkName, string linkToImage, string caption)
	{
		Debug.Log("Facebook post: link " + link + " | name " + linkName + " | picture " + linkToImage + " | caption " + caption);
	}
}

public static class FacebookAndroidManager
{
	public static event Action authDidSucceedEvent;

	internal static void Succeed() { if (authDidSucceedEvent != null) authDidSucceedEvent(); }

	internal static void Reset() { authDidSucceedEvent = null; }
}
