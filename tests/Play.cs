using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game started through the host, with the settings in memory; Do runs host commands and
/// returns what they printed.
/// </summary>
public class Play
{
	readonly StringWriter mOut = new StringWriter();
	public readonly GameHost Host;
	public string Started { get; private set; }

	Play(SystemLanguage language)
	{
		Host = new GameHost(mOut);
		Host.Start(language);
		Started = Take();
	}

	/// <summary>A first start ever: no saved settings.</summary>
	public static Play New(SystemLanguage language = SystemLanguage.Japanese)
	{
		PlayerPrefs.Open(null);
		UnityEngine.Random.InitState(1);
		return new Play(language);
	}

	/// <summary>The program started again: the saved settings stay.</summary>
	public static Play Restart()
	{
		return new Play(SystemLanguage.Japanese);
	}

	public string Take()
	{
		string text = mOut.ToString();
		mOut.GetStringBuilder().Clear();
		Assert.DoesNotContain("[exception]", text);
		return text;
	}

	public string Do(params string[] commands)
	{
		foreach (string c in commands) { Host.Run(c); }
		return Take();
	}

	public string[] Show()
	{
		return Do("show").Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>The show line of the active object NAME, or null.</summary>
	public string Line(string name)
	{
		return Show().FirstOrDefault(l => l.StartsWith(name + " "));
	}

	/// <summary>
	/// From the title to the match: 1P batting "first" or "last" over 1, 3 or 5 innings, or "2P"
	/// of one inning, on the "Blue", "Green" or "Black" field.
	/// </summary>
	public static Play Match(string mode, string field = "Green", int innings = 1)
	{
		Play p = New();
		PlayerPrefs.SetInt("ONE_HELP", 1);
		p.Do("wait 0.5");
		if (mode == "2P")
		{
			string button = field == "Blue" ? "ClickBBField" : field == "Green" ? "ClickBPField" : "ClickBLField";
			p.Do("tap ClickStart2PButton", "tap " + button, "tap Click1Inning");
		}
		else { p.Do("tap ClickStartButton", "tap Click" + field, "tap Click" + innings, mode == "first" ? "tap ClickFirst" : "tap ClickLast", "tap ClickOk"); }
		p.Started = p.Do("wait 1.1");
		return p;
	}

	public static MainObjectMyPuck Ball { get { return Find<MainObjectMyPuck>(); } }

	/// <summary>Waits (at most S seconds) until the active object NAME shows; what the waiting printed.</summary>
	public string Until(string name, float seconds = 10f)
	{
		string said = "";
		for (float t = 0f; t < seconds && Line(name) == null; t += 0.1f) { said += Do("wait 0.1"); }
		Assert.NotNull(Line(name));
		return said;
	}

	/// <summary>Waits (at most 20 s) for the computer's next pitch; what the waiting printed.</summary>
	public string NextPitch()
	{
		string said = "";
		for (int i = 0; i < 400 && !said.Contains("BB_PITCH"); i++) { said += Do("wait 0.05"); }
		Assert.Contains("BB_PITCH", said);
		return said;
	}

	/// <summary>The player's pitch: a touch dx beside the ball, dragged down by length, released.</summary>
	public string Pitch(float dx = 0f, float length = 250f)
	{
		string[] at = Line("ball").Substring(8).Split(',');
		float x = float.Parse(at[0]) + dx, y = float.Parse(at[1]) - 40f;
		return Do("touch " + x + " " + y, "drag " + x + " " + (y - length / 2), "drag " + x + " " + (y - length), "release");
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}
}
