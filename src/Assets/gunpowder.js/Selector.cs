/*
 * Wraps a GameObject found by name so a spec can move it, pass it to expect, or start input
 * simulations.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Selector
{
	public object _gameObject;

	public Selector(object selector)
	{
		object name = selector;
		if (!(selector is string))
		{
			name = RuntimeServices.Coerce(name, typeof(string));
		}
		// The lookup happens once, at construction. If no object has that name, _gameObject stays
		// null.
		_gameObject = GameObject.Find((string)name);
	}

	public virtual void moveTo(object x, object y, object z)
	{
		Vector3 vector = new Vector3(RuntimeServices.UnboxSingle(x), RuntimeServices.UnboxSingle(y), RuntimeServices.UnboxSingle(z));
		object obj = UnityRuntimeServices.GetProperty(_gameObject, "transform");
		RuntimeServices.SetProperty(obj, "position", vector);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1] { new UnityRuntimeServices.MemberValueTypeChange(_gameObject, "transform", obj) });
	}

	[DuckTyped]
	public virtual object getGameObject()
	{
		return _gameObject;
	}

	public virtual Simulate simulate()
	{
		// The returned Simulate is not tied to this object. The simulations it queues are global.
		return new Simulate();
	}
}
