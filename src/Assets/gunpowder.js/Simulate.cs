/*
 * Queues input simulations on Gunpowder.simulationsToRun. Each one is a hash holding a frame
 * count, the simulated input under the key Decorator reads, and a callback. Update plays them one
 * at a time in queue order.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Simulate
{
	public Simulate()
	{
	}

	public virtual void axis(object direction, object duration, object callback)
	{
		// Decorator recognises only "forward", "backward", "left" and "right". Any other direction
		// reads as 0 on both axes.
		Array array = Gunpowder.simulationsToRun;
		Hash hash = new Hash();
		((Hashtable)hash).Add("duration", duration);
		((Hashtable)hash).Add("direction", direction);
		((Hashtable)hash).Add("callback", callback);
		array.Push(hash);
	}

	public virtual void buttonPress(object button, object duration, object callback)
	{
		Array array = Gunpowder.simulationsToRun;
		Hash hash = new Hash();
		((Hashtable)hash).Add("duration", duration);
		((Hashtable)hash).Add("button", button);
		((Hashtable)hash).Add("callback", callback);
		array.Push(hash);
	}

	public virtual void keyPress(object key, object duration, object callback)
	{
		Array array = Gunpowder.simulationsToRun;
		Hash hash = new Hash();
		((Hashtable)hash).Add("duration", duration);
		((Hashtable)hash).Add("key", key);
		((Hashtable)hash).Add("callback", callback);
		array.Push(hash);
	}
}
