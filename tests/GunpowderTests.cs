// The jobs of Gunpowder, each a spec of its own played by the example's host on the scene 'test'.
using System;
using System.Collections.Generic;
using System.IO;
using Boo.Lang;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class GunpowderTests
{
	/// <summary>
	/// Records what the specs' bodies and callbacks did, in order, for the facts to compare after
	/// the host has finished playing.
	/// </summary>
	public static List<string> seen = new List<string>();

	/// <summary>
	/// Gunpowder keeps its counters, queues and scene name in statics that outlive each fact within
	/// the process, so they are reset here before each play. T is then played through the example's
	/// host with the console sent to a StringWriter, so that the log can be searched. The exit code
	/// is checked against the host's rule: 1 when failCount is above zero, else 0.
	/// </summary>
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
		seen.Clear();
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			Assert.Equal(exitCode, Host.Play<T>());
		}
		finally
		{
			// Restored in finally so that a failed Assert.Equal does not leave later output going
			// into this fact's log.
			Console.SetOut(console);
		}
		return log.ToString();
	}

	private static void See(string name)
	{
		GameObject gameObject = GameObject.Find(name);
		// Vector3.ToString rounds to one decimal, so a position of 0.25 shows as 0.3 here. An
		// unknown name gives null from Find, and the next line then throws NullReferenceException.
		seen.Add(name + " " + gameObject.transform.position + " " + gameObject.renderer.enabled);
	}

	public class NestingSpec : Gunpowder
	{
		public override void run()
		{
			describe("outer", (Action)delegate
			{
				beforeEach((Action)delegate
				{
					loadScene("test");
					seen.Add("outer");
				});
				it("moves the player", (Action)delegate
				{
					seen.Add("a");
					// Moves the player away from the origin so that "b" can show the scene was
					// loaded anew before it ran.
					Select("player").moveTo(5, 5, 5);
				});
				context("inner", (Action)delegate
				{
					beforeEach((Action)delegate
					{
						seen.Add("inner");
					});
					it("finds the player back home", (Action)delegate
					{
						seen.Add("b");
						expect(Select("player")).toHavePosition(0, 0, 0);
					});
				});
				it("fails", (Action)delegate
				{
					seen.Add("c");
					// The only failing test here, which makes failCount 1 and the exit code 1.
					expect(1).toEqual(2);
				});
			});
		}
	}

	[Fact]
	public void RunsEachTestAfterTheBeforesOfItsGroupsOnAFreshScene()
	{
		string log = Play<NestingSpec>(1);
		// The outer before runs ahead of each of the three tests, and the inner before runs only
		// for the test inside its context, after the outer one.
		Assert.Equal(new string[] { "outer", "a", "outer", "inner", "b", "outer", "c" }, seen);
		Assert.StartsWith("Running Gunpowder specs...", log);
		Assert.Contains("FAIL: 3 tests, 1 failures, 0 pending, ", log);
	}

	public class PendingSpec : Gunpowder
	{
		public override void run()
		{
			loadScene("test");
			// An it without a body counts as pending. The xit body below never runs, yet it also
			// counts as pending, which gives 3 tests and 2 pending.
			it("is pending");
			xit("is skipped", (Action)delegate
			{
				seen.Add("xit");
			});
			it("runs", (Action)delegate
			{
				seen.Add("it");
			});
		}
	}

	public class OnlyPendingSpec : Gunpowder
	{
		public override void run()
		{
			// A spec with only a pending test and no loadScene is still expected to pass with exit
			// code 0.
			it("is pending");
		}
	}

	[Fact]
	public void CountsPendingTestsAndSkipsTheBodyOfXit()
	{
		string log = Play<PendingSpec>(0);
		Assert.Equal(new string[] { "it" }, seen);
		Assert.Contains("PASS: 3 tests, 0 failures, 2 pending, ", log);
		Assert.Contains("PASS: 1 tests, 0 failures, 1 pending, ", Play<OnlyPendingSpec>(0));
	}

	public class ExpectationSpec : Gunpowder
	{
		public override void run()
		{
			loadScene("test");
			it("fails in a callback", (Action)delegate
			{
				// The callback fails only after the test body has returned, so the failure is
				// expected to be counted for this test anyway.
				Select("ball").simulate().buttonPress("Fire2", 1, (Action)delegate { expect(1).toEqual(4); });
			});
			it("fails twice", (Action)delegate
			{
				expect(1).toEqual(3);
				// Two failed expectations in one test are logged separately but counted as one
				// failure, which gives 3 failures out of 4 tests.
				expect(true).toBeFalsy();
			});
			it("passes", (Action)delegate
			{
				expect(1).toEqual(1);
			});
			it("fails now and in a callback", (Action)delegate
			{
				expect(1).toEqual(5);
				Select("ball").simulate().buttonPress("Fire2", 1, (Action)delegate { expect(1).toEqual(4); });
			});
		}
	}

	[Fact]
	public void LogsFailedExpectationsAndCountsTheirTestOnce()
	{
		string log = Play<ExpectationSpec>(1);
		Assert.Contains("Expected 1 to equal 3", log);
		Assert.Contains("Expected True to be falsy", log);
		Assert.Contains("FAIL: 4 tests, 3 failures, 0 pending, ", log);
	}

	public class MatcherSpec : Gunpowder
	{
		public override void run()
		{
			loadScene("test");
			it("checks each matcher", (Action)delegate
			{
				// match runs a matcher without logging or counting its result; toPass and toFail
				// then check how it came out.
				expect(match(1).toEqual(1)).toPass();
				expect(match(1).toEqual(3)).toFail();
				expect(match(1).not().toEqual(3)).toPass();
				expect(match(1).not().toEqual(1)).toFail();
				expect(match(true).toBeTruthy()).toPass();
				expect(match(false).toBeTruthy()).toFail();
				expect(match(false).not().toBeTruthy()).toPass();
				expect(match(true).not().toBeTruthy()).toFail();
				expect(match(false).toBeFalsy()).toPass();
				expect(match(true).toBeFalsy()).toFail();
				expect(match(true).not().toBeFalsy()).toPass();
				expect(match(false).not().toBeFalsy()).toFail();
				expect(match(Select("player")).toExist()).toPass();
				expect(match(null).toExist()).toFail();
				expect(match(Select("nothing")).toExist()).toFail();
				expect(match(null).not().toExist()).toPass();
				expect(match(Select("player")).not().toExist()).toFail();
				expect(match(Select("ball")).toHavePosition(2, 0, 0)).toPass();
				// 2.05 fails with the default tolerance but passes with 0.1, so the default is
				// below 0.05.
				expect(match(Select("ball")).toHavePosition(2.05f, 0, 0)).toFail();
				expect(match(Select("ball")).toHavePosition(2.05f, 0, 0, 0.1f)).toPass();
				expect(match(Select("ball")).not().toHavePosition(2.05f, 0, 0)).toPass();
				expect(match(Select("ball")).not().toHavePosition(2.05f, 0, 0, 0.1f)).toFail();
				// Hides the box directly through its renderer, so that the visibility matchers
				// have one visible object and one hidden object to compare.
				GameObject.Find("box").renderer.enabled = false;
				expect(match(Select("ball")).toBeVisible()).toPass();
				expect(match(Select("box")).toBeVisible()).toFail();
				expect(match(Select("box")).not().toBeVisible()).toPass();
				expect(match(Select("ball")).not().toBeVisible()).toFail();
				expect(match(Select("box")).toBeHidden()).toPass();
				expect(match(Select("ball")).toBeHidden()).toFail();
				expect(match(Select("ball")).not().toBeHidden()).toPass();
				expect(match(Select("box")).not().toBeHidden()).toFail();
			});
			it("fails toPass", (Action)delegate
			{
				// These two tests make toPass and toFail fail on purpose, which gives the 2
				// failures and the two messages the fact looks for.
				expect(match(1).toEqual(3)).toPass();
			});
			it("fails toFail", (Action)delegate
			{
				expect(match(1).toEqual(1)).toFail();
			});
		}
	}

	[Fact]
	public void ChecksHowEachMatcherCameOutWithoutLoggingOrCountingIt()
	{
		string log = Play<MatcherSpec>(1);
		Assert.Contains("Expected to pass but failed", log);
		Assert.Contains("Expected to fail but passed", log);
		Assert.DoesNotContain("Expected 1 to equal 3", log);
		Assert.Contains("FAIL: 3 tests, 2 failures, 0 pending, ", log);
	}

	public class SelectorSpec : Gunpowder
	{
		/// <summary>
		/// Kept in a static so that the fact can inspect the selected object after the host has
		/// finished.
		/// </summary>
		public static GameObject found;

		public override void run()
		{
			loadScene("test");
			it("selects and moves the player", (Action)delegate
			{
				found = (GameObject)Select("player").getGameObject();
				Select("player").moveTo(1, 2, 3);
			});
		}
	}

	[Fact]
	public void SelectsTheSceneObjectAndMovesIt()
	{
		Play<SelectorSpec>(0);
		Assert.Equal("player", SelectorSpec.found.name);
		// Vector3 has no Equals of its own, so this compares field by field through the struct's
		// default equality.
		Assert.Equal(new Vector3(1f, 2f, 3f), SelectorSpec.found.transform.position);
	}

	public class SimulationSpec : Gunpowder
	{
		public override void run()
		{
			loadScene("test");
			it("plays simulations one after another", (Action)delegate
			{
				// Simulations queued on one Simulate play one after another. The fact expects each
				// count to move the player by 0.1: forward 3 gives x 0.3, backward 1 brings it to
				// 0.2, left 2 gives z -0.2, and right 3 gives z 0.1.
				Simulate simulate = Select("player").simulate();
				simulate.axis("forward", 3, (Action)delegate { See("player"); });
				simulate.axis("backward", 1, (Action)delegate { See("player"); });
				simulate.axis("left", 2, (Action)delegate { See("player"); });
				simulate.axis("right", 3, (Action)delegate { See("player"); });
				// The fact expects Fire2 to leave the ball visible and Fire1 to hide it. In the
				// same way, g leaves the box visible and h hides it.
				simulate.buttonPress("Fire2", 1, (Action)delegate { See("ball"); });
				simulate.buttonPress("Fire1", 1, (Action)delegate { See("ball"); });
				simulate.keyPress("g", 1, (Action)delegate { See("box"); });
				simulate.keyPress("h", 1, (Action)delegate { See("box"); });
			});
			it("finds the scene anew", (Action)delegate
			{
				// All three objects are expected back at their start positions and visible, so
				// each test must get a fresh scene.
				See("player");
				See("ball");
				See("box");
			});
		}
	}

	[Fact]
	public void SimulatesInputThatTheSampleScriptsReactTo()
	{
		Play<SimulationSpec>(0);
		Assert.Equal(new string[]
		{
			"player (0.3, 0.0, 0.0) True", "player (0.2, 0.0, 0.0) True", "player (0.2, 0.0, -0.2) True", "player (0.2, 0.0, 0.1) True",
			"ball (2.0, 0.0, 0.0) True", "ball (2.0, 0.0, 0.0) False", "box (4.0, 0.0, 0.0) True", "box (4.0, 0.0, 0.0) False",
			"player (0.0, 0.0, 0.0) True", "ball (2.0, 0.0, 0.0) True", "box (4.0, 0.0, 0.0) True"
		}, seen);
	}

	[Fact]
	public void TheExampleSpecPasses()
	{
		string log = Play<SampleSpec>(0);
		Assert.StartsWith("Running Gunpowder specs...", log);
		// The sample spec's three tests pass, and the host returns 0.
		Assert.Contains("PASS: 3 tests, 0 failures, 0 pending, ", log);
	}
}
