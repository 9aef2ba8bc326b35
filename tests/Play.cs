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
	public static Play New(SystemLanguage language = SystemLanguage.Japanese, int seed = 1)
	{
		PlayerPrefs.Open(null);
		UnityEngine.Random.InitState(seed);
		return new Play(language);
	}

	/// <summary>The program started again: the saved settings stay.</summary>
	public static Play Restart(SystemLanguage language = SystemLanguage.Japanese)
	{
		return new Play(language);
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

	public static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}
}
