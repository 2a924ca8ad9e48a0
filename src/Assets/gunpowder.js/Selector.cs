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
		Selector selector2 = this;
		object selector3 = selector;
		if (!(selector is string))
		{
			selector3 = RuntimeServices.Coerce(selector3, typeof(string));
		}
		selector2._gameObject = GameObject.Find((string)selector3);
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
		return new Simulate();
	}
}
