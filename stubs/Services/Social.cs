// Stand-ins for the share, native dialog and push plug-ins (SocialConnector, AndroidSocialGate,
// DialogManager, OneSignal, the Facebook SDK's namespace). Nothing leaves the machine: each prints
// what it was asked, as "[share] ..." or "[dialog] ...".
using System;
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string textureUrl)
	{
		Engine.Print("[share] " + text.Replace(Environment.NewLine, "\\n") + " " + url + (textureUrl == null ? "" : " " + textureUrl));
	}
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, string subject)
	{
		Engine.Print("[share] " + caption + " | " + message.Replace(Environment.NewLine, "\\n") + " | " + subject);
	}
}

/// <summary>The native dialog. No one answers it here, so its callback is never called.</summary>
public class DialogManager
{
	public static readonly DialogManager Instance = new DialogManager();

	string mLabels = "";

	public void SetLabel(string decide, string cancel, string close) { mLabels = decide + " / " + cancel + " / " + close; }

	public void ShowSelectDialog(string msg, Action<bool> callback)
	{
		Engine.Print("[dialog] " + msg.Replace(Environment.NewLine, "\\n") + " [" + mLabels + "]");
	}
}

public class CEvent { }

public class OneSignal
{
	public enum LOG_LEVEL { NONE }

	public delegate void NotificationReceived(string message);
}

namespace Facebook.Unity { }
