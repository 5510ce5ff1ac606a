using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh through the host, with empty PlayerPrefs, and types commands into it.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Environment.SetEnvironmentVariable("CHARTBOOST_NO_FILL", null);
		Console.SetOut(output);
		Host.Start();
	}

	protected string Output
	{
		get { return output.ToString(); }
	}

	// What the commands printed; none of them may end in a throw.
	protected string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands)
			Host.Command(command);
		string text = Output.Substring(from);
		Assert.DoesNotContain("exception:", text);
		return text;
	}

	// A new launch that keeps the saved PlayerPrefs.
	protected string Relaunch()
	{
		int from = output.GetStringBuilder().Length;
		Host.Start();
		return Output.Substring(from);
	}

	protected static GameManager Game
	{
		get { return GameManager.Instance; }
	}

	protected string OpenTattooScreen(int girl = 0)
	{
		return Run("tap OnPlayButtonClicked", "tap OnCharacterClicked " + girl);
	}

	protected string PlaceDesign()
	{
		OpenTattooScreen();
		return Run("tap OnGirlBodyClicked UpperTattooContainer", "tap SetCurrentTattooCategory FloralTattoos", "tap OnTattooItemClicked FloralTattoos/2");
	}
}
