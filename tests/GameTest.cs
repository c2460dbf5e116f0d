using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example host afresh for each test, and keeps what the game prints.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(log);
		Host.Start();
	}

	protected string Log { get { return log.ToString(); } }

	protected void ClearLog()
	{
		log.GetStringBuilder().Clear();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Host.Command(command);
	}

	protected static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static bool Playing(string name)
	{
		return GameObject.Find(name).GetComponent<AudioSource>().isPlaying;
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}
}
