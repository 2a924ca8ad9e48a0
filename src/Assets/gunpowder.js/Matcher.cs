/*
 * Implements fluent assertions built by expect and match. Each matcher holds the actual value, a
 * negation flag and a failed flag. Each to* check calls failed on a mismatch and returns this for
 * chaining. failed logs an error and marks the current test failed only when showErrors is on.
 * match creates silent matchers, whose outcome can be asserted by wrapping them as
 * expect(m).toPass() or toFail().
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Matcher
{
	public object _actual;

	public object _negate;

	public object _failed;

	public object _showErrors;

	public Matcher(object actual, object options)
	{
		this.initialize(actual, options);
	}

	public Matcher(object actual)
	{
		this.initialize(actual, new Hash());
	}

	public virtual void initialize(object actual, object options)
	{
		_negate = false;
		_failed = false;
		_showErrors = true;
		// The default of true is replaced only when the option is present.
		if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(options, string.Empty, new object[1] { "showErrors" }), null))
		{
			_showErrors = RuntimeServices.GetSlice(options, string.Empty, new object[1] { "showErrors" });
		}
		if (RuntimeServices.EqualityOperator(actual, null))
		{
			// A null actual is replaced with a Null marker, which toExist treats as missing.
			_actual = new Null();
			return;
		}
		Type type = actual.GetType();
		// These are exact type checks. A Selector is unwrapped to its GameObject. A Matcher
		// contributes only its _failed flag and leaves _actual unset, for use with toPass or
		// toFail.
		if (RuntimeServices.EqualityOperator(type, typeof(Selector)))
		{
			_actual = UnityRuntimeServices.Invoke(actual, "getGameObject", new object[0], typeof(MonoBehaviour));
		}
		else if (RuntimeServices.EqualityOperator(type, typeof(Matcher)))
		{
			_failed = UnityRuntimeServices.GetProperty(actual, "_failed");
		}
		else
		{
			_actual = actual;
		}
	}

	public virtual void failed(object message)
	{
		// A silent matcher records the failure in _failed without logging it or failing the test.
		if (RuntimeServices.ToBool(_showErrors))
		{
			Gunpowder.failedExpectation = true;
			UnityEngine.Debug.LogError(message);
		}
		_failed = true;
	}

	public virtual Matcher toExist()
	{
		// Both a null value and the Null marker count as not existing.
		bool exists = !RuntimeServices.EqualityOperator(_actual, null);
		if (exists)
		{
			exists = !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetTypeOf(_actual), typeof(Null));
		}
		if (RuntimeServices.ToBool(_negate))
		{
			if (exists)
			{
				failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " not to exist"));
			}
		}
		else if (!exists)
		{
			failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " to exist"));
		}
		return this;
	}

	public virtual Matcher toBeTruthy()
	{
		// This is an equality test against true rather than general truthiness. The outcome for
		// non-boolean values therefore depends on how EqualityOperator compares them with true.
		if (RuntimeServices.ToBool(_negate))
		{
			if (RuntimeServices.EqualityOperator(_actual, true))
			{
				failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " not to be truthy"));
			}
		}
		else if (!RuntimeServices.EqualityOperator(_actual, true))
		{
			failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " to be truthy"));
		}
		return this;
	}

	public virtual Matcher toBeFalsy()
	{
		if (RuntimeServices.ToBool(_negate))
		{
			if (RuntimeServices.EqualityOperator(_actual, false))
			{
				failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " not to be falsy"));
			}
		}
		else if (!RuntimeServices.EqualityOperator(_actual, false))
		{
			failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " to be falsy"));
		}
		return this;
	}

	public virtual Matcher toEqual(object expected)
	{
		if (RuntimeServices.ToBool(_negate))
		{
			if (RuntimeServices.EqualityOperator(_actual, expected))
			{
				failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " not to equal "), expected));
			}
		}
		else if (!RuntimeServices.EqualityOperator(_actual, expected))
		{
			failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " to equal "), expected));
		}
		return this;
	}

	public virtual Matcher toHavePosition(object expectedX, object expectedY, object expectedZ)
	{
		// A tolerance of 0 demands an exact match.
		return this.toHavePosition(expectedX, expectedY, expectedZ, 0f);
	}

	public virtual Matcher toHavePosition(object expectedX, object expectedY, object expectedZ, object within)
	{
		// _actual must expose transform, such as the GameObject a Selector yields. For example,
		// with expected (0,0,0), actual (0.3,0.4,0) and within 0.5, the distance is 0.5, which is
		// not greater, so the check passes.
		object property = UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_actual, "transform"), "position");
		Vector3 pos = new Vector3(RuntimeServices.UnboxSingle(expectedX), RuntimeServices.UnboxSingle(expectedY), RuntimeServices.UnboxSingle(expectedZ));
		if (RuntimeServices.ToBool(_negate))
		{
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", Vector3.Distance((Vector3)property, pos), within)))
			{
				failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityRuntimeServices.GetProperty(_actual, "name")), " not to have position "), pos), " but got "), property));
			}
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Vector3.Distance((Vector3)property, pos), within)))
		{
			failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityRuntimeServices.GetProperty(_actual, "name")), " to have position "), pos), " but got "), property));
		}
		return this;
	}

	public virtual Matcher toBeVisible()
	{
		if (RuntimeServices.ToBool(_negate))
		{
			// Visibility means renderer.enabled, not whether the object is on screen.
			if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_actual, "renderer"), "enabled")))
			{
				failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityRuntimeServices.GetProperty(_actual, "name")), " not to be visible"));
			}
		}
		else if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_actual, "renderer"), "enabled")))
		{
			failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityRuntimeServices.GetProperty(_actual, "name")), " to be visible"));
		}
		return this;
	}

	public virtual Matcher toBeHidden()
	{
		if (RuntimeServices.ToBool(_negate))
		{
			if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_actual, "renderer"), "enabled")))
			{
				failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityRuntimeServices.GetProperty(_actual, "name")), " not to be hidden"));
			}
		}
		else if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_actual, "renderer"), "enabled")))
		{
			failed(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityRuntimeServices.GetProperty(_actual, "name")), " to be hidden"));
		}
		return this;
	}

	public virtual Matcher not()
	{
		// The flag stays set for every later check in the same chain.
		_negate = true;
		return this;
	}

	public virtual void toPass()
	{
		// Meant for expect(silentMatcher), whose _failed was copied in initialize.
		if (RuntimeServices.ToBool(_failed))
		{
			failed("Expected to pass but failed");
		}
	}

	public virtual void toFail()
	{
		if (!RuntimeServices.ToBool(_failed))
		{
			failed("Expected to fail but passed");
		}
	}
}
