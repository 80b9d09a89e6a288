using System;
using System.IO;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene of Program.cs and plays typed commands on it, as the start does.
/// </summary>
static class Play
{
	public static string Game(params string[] commands)
	{
		Program.BuildGame();
		return Run(commands);
	}

	public static string Grid(params string[] commands)
	{
		Program.BuildGrid();
		return Run(commands);
	}

	/// <summary>
	/// Carries out the commands on the current scene and returns what they printed.
	/// </summary>
	public static string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
			{
				Program.Command(command);
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static int Count(string text, string part)
	{
		return text.Split(part).Length - 1;
	}
}
