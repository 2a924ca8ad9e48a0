// The jobs of Gunpowder, each a spec of its own played by the example's host on the scene 'test'.
using System;
using System.IO;
using Boo.Lang;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class GunpowderTests
{
	private static string Play<T>(int exitCode) where T : Gunpowder, new()
	{
		Gunpowder.testCount = 0;
		Gunpowder.failCount = 0;
		Gunpowder.pendingCount = 0;
		Gunpowder.failedExpectation = false;
		Gunpowder.testsFinished = false;
		Gunpowder.currentSimulation = new Hash();
		Gunpowder.testsToRun = new Array();
		Gunpowder.beforesToRun = new Array();
		Gunpowder.simulationsToRun = new Array();
		Gunpowder.sceneName = null;
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			Assert.Equal(exitCode, Host.Play<T>());
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	[Fact]
	public void TheExampleSpecPasses()
	{
		string log = Play<SampleSpec>(0);
		Assert.StartsWith("Running Gunpowder specs...", log);
		Assert.Contains("PASS: 3 tests, 0 failures, 0 pending, ", log);
	}
}
