/*
 * Runs specs as a MonoBehaviour. A spec subclass registers tests through describe, it and
 * beforeEach. Each test is queued with the before-each callbacks in scope at registration. One
 * test runs per scene load. State is kept in static fields so that it survives reloading the
 * scene, and Start on each load continues from it. Input simulations that a test queues are played
 * frame by frame in Update. When none are left, the failure flag is tallied and the scene is
 * reloaded to start the next test.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Gunpowder : MonoBehaviour
{
	/// <summary>
	/// testCount covers queued tests plus pending ones.
	/// </summary>
	[NonSerialized]
	public static int testCount;

	[NonSerialized]
	public static int failCount;

	[NonSerialized]
	public static int pendingCount;

	[NonSerialized]
	public static bool failedExpectation;

	[NonSerialized]
	public static bool testsFinished;

	/// <summary>
	/// An empty hash means no simulation is active. Decorator and Update both test Count to decide
	/// this.
	/// </summary>
	[NonSerialized]
	public static Hash currentSimulation = new Hash();

	[NonSerialized]
	public static Array testsToRun = new Array();

	/// <summary>
	/// Stack of before-each callbacks currently in scope. describe trims it back after its body
	/// runs.
	/// </summary>
	[NonSerialized]
	public static Array beforesToRun = new Array();

	/// <summary>
	/// Scene reloaded after each test. It stays null unless loadScene was called.
	/// </summary>
	[NonSerialized]
	public static object sceneName;

	[NonSerialized]
	public static Array simulationsToRun = new Array();

	/// <summary>
	/// Specs read input through this instance so that simulations can override it.
	/// </summary>
	[NonSerialized]
	public static Decorator Input = new Decorator();

	public virtual Selector Select()
	{
		return new Selector(string.Empty);
	}

	public virtual Selector Select(object selector)
	{
		return new Selector(selector);
	}

	public virtual void loadScene(object name)
	{
		sceneName = name;
	}

	public virtual void beforeEach(object func)
	{
		beforesToRun.Push(func);
	}

	public virtual void context(object name, object func)
	{
		describe(name, func);
	}

	public virtual void describe(object name, object func)
	{
		// This scopes befores to the block. With 1 outer before and 2 added inside the body, 2 are
		// popped afterwards, leaving 1 for later its.
		int outerBefores = beforesToRun.length;
		RuntimeServices.InvokeCallable(func, new object[0]);
		int allBefores = beforesToRun.length;
		for (int i = 0; i < checked(allBefores - outerBefores); i = checked(i + 1))
		{
			beforesToRun.Pop();
		}
	}

	public virtual Matcher expect(object actual)
	{
		return new Matcher(actual);
	}

	public virtual Matcher match(object actual)
	{
		Hash hash = new Hash();
		((Hashtable)hash).Add("showErrors", false);
		return new Matcher(actual, hash);
	}

	/// <summary>
	/// The body is ignored, and the test only counts as pending.
	/// </summary>
	public virtual void xit(object name, object func)
	{
		it(name);
	}

	public virtual void it(object name)
	{
		// Pending tests are counted immediately. Queued tests are counted in beginTests.
		testCount = checked(testCount + 1);
		pendingCount = checked(pendingCount + 1);
	}

	public virtual void it(object name, object func)
	{
		Array array = testsToRun;
		Hash hash = new Hash();
		((Hashtable)hash).Add("befores", new Array((IEnumerable)beforesToRun));
		((Hashtable)hash).Add("test", func);
		array.Push(hash);
	}

	/// <summary>
	/// Left empty. beginTests calls it to register specs, so a subclass overrides it.
	/// </summary>
	public virtual void run()
	{
	}

	public virtual void Start()
	{
		// On the first load the queue is empty, so beginTests registers specs and re-enters Start.
		// Later loads run the next test. If that test queued no simulations, results are tallied
		// and the scene is reloaded at once; otherwise Update does this when the queue drains.
		if (!testsFinished)
		{
			if (testsToRun.length == 0)
			{
				beginTests();
				return;
			}
			runNextTest();
			if (simulationsToRun.length == 0)
			{
				updateTestResults();
				resetScene();
			}
		}
		else
		{
			// UnityEngine.Time.time counts from game start, so the reported seconds span every
			// reload.
			string str = ((failCount > 0) ? "FAIL: " : "PASS: ");
			UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(str, testCount), " tests, "), failCount), " failures, "), pendingCount), " pending, "), UnityEngine.Time.time), " secs."));
		}
	}

	public virtual void Update()
	{
		if (simulationsToRun.length == 0 && currentSimulation.Count == 0)
		{
			return;
		}
		// Takes the next simulation from the front of the queue.
		if (currentSimulation.Count == 0)
		{
			object value = simulationsToRun.Shift();
			if (!(value is Hash))
			{
				value = RuntimeServices.Coerce(value, typeof(Hash));
			}
			currentSimulation = (Hash)value;
		}
		// duration counts Update calls. With 3, three frames decrement it to 0 and the callback
		// runs on the fourth, while Decorator reports the simulated input throughout.
		if (!RuntimeServices.EqualityOperator(((Hashtable)currentSimulation)["duration"], 0))
		{
			((Hashtable)currentSimulation)["duration"] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", ((Hashtable)currentSimulation)["duration"], 1);
			return;
		}
		RuntimeServices.InvokeCallable(((Hashtable)currentSimulation)["callback"], new object[0]);
		// Clearing makes Decorator fall back to real input. If the callback queued more
		// simulations, the next frame picks them up before the test is tallied.
		currentSimulation = new Hash();
		if (simulationsToRun.length == 0)
		{
			updateTestResults();
			resetScene();
		}
	}

	private void resetScene()
	{
		UnityRuntimeServices.Invoke(typeof(UnityEngine.Application), "LoadLevel", new object[1] { sceneName }, typeof(UnityEngine.MonoBehaviour));
	}

	public virtual void beginTests()
	{
		UnityEngine.Debug.Log("Running Gunpowder specs...");
		run();
		testCount = checked(testCount + testsToRun.length);
		// With no tests registered, Start goes straight to the summary.
		testsFinished = testsToRun.length == 0;
		Start();
	}

	public virtual void runNextTest()
	{
		// Flagged before the last test runs, so the Start after the following reload logs the
		// summary.
		if (testsToRun.length == 1)
		{
			testsFinished = true;
		}
		object test = testsToRun.Shift();
		// Befores run in registration order, outer before inner, then the test body.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(RuntimeServices.GetSlice(test, string.Empty, new object[1] { "befores" }));
		checked
		{
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				RuntimeServices.InvokeCallable(current, new object[0]);
				UnityRuntimeServices.Update(enumerator, current);
			}
			RuntimeServices.InvokeCallable(RuntimeServices.GetSlice(test, string.Empty, new object[1] { "test" }), new object[0]);
		}
	}

	public virtual void updateTestResults()
	{
		// A test counts as one failure however many expectations failed. The flag is reset for the
		// next test.
		if (failedExpectation)
		{
			failCount = checked(failCount + 1);
			failedExpectation = false;
		}
	}
}
