/*
 * Substitutes simulated input for real input. While Gunpowder.currentSimulation holds a
 * simulation, axis, button and key queries are answered from that hash; otherwise they go to
 * UnityEngine.Input. Gunpowder.Update installs and clears the simulation, so the same call can
 * return simulated values on some frames and real ones on others.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Decorator
{
	public Decorator()
	{
	}

	public virtual float GetAxis(object axis)
	{
		float num = 0f;
		// The magnitude is a fixed 0.1, and a direction only affects its own axis. For example,
		// "left" queried on "Vertical" matches no branch and returns 0.
		if (Gunpowder.currentSimulation.Count != 0)
		{
			object direction = ((Hashtable)Gunpowder.currentSimulation)["direction"];
			if (RuntimeServices.EqualityOperator(direction, "forward") && RuntimeServices.EqualityOperator(axis, "Vertical"))
			{
				num = 0.1f;
			}
			else if (RuntimeServices.EqualityOperator(direction, "backward") && RuntimeServices.EqualityOperator(axis, "Vertical"))
			{
				num = -0.1f;
			}
			else if (RuntimeServices.EqualityOperator(direction, "left") && RuntimeServices.EqualityOperator(axis, "Horizontal"))
			{
				num = -0.1f;
			}
			else if (RuntimeServices.EqualityOperator(direction, "right") && RuntimeServices.EqualityOperator(axis, "Horizontal"))
			{
				num = 0.1f;
			}
			return num;
		}
		object axisName = axis;
		if (!(axis is string))
		{
			axisName = RuntimeServices.Coerce(axisName, typeof(string));
		}
		return UnityEngine.Input.GetAxis((string)axisName);
	}

	public virtual bool GetButton(object buttonName)
	{
		if (Gunpowder.currentSimulation.Count != 0)
		{
			object button = ((Hashtable)Gunpowder.currentSimulation)["button"];
			// A key or axis simulation has no "button" entry, so the lookup yields null and the
			// comparison returns false for any button.
			return (RuntimeServices.EqualityOperator(button, buttonName) ? 1 : 0) != 0;
		}
		object buttonName2 = buttonName;
		if (!(buttonName is string))
		{
			buttonName2 = RuntimeServices.Coerce(buttonName2, typeof(string));
		}
		return UnityEngine.Input.GetButton((string)buttonName2);
	}

	[DuckTyped]
	public virtual object GetKey(object keyName)
	{
		if (Gunpowder.currentSimulation.Count != 0)
		{
			object key = ((Hashtable)Gunpowder.currentSimulation)["key"];
			return (RuntimeServices.EqualityOperator(key, keyName) ? 1 : 0) != 0;
		}
		// The overload of Input.GetKey is resolved at run time from keyName's runtime type.
		return RuntimeServices.Invoke(typeof(UnityEngine.Input), "GetKey", new object[1] { keyName });
	}
}
