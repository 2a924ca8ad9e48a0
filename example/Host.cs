// The example: a console program that plays Unity's part for the sample scene 'test', and no more.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class Host
{
	public static int Main(string[] args)
	{
		// The exit code of Play is the exit code of the program.
		return Play<SampleSpec>();
	}

	// Builds the scene, then plays frames until no scene is to be loaded and no simulation is queued or playing.
	public static int Play<T>() where T : Gunpowder, new()
	{
		List<MonoBehaviour> scripts = Load<T>("test");
		// A simulation still playing keeps frames coming even when none is queued.
		while (Application.levelToLoad != null || Gunpowder.simulationsToRun.length > 0 || Gunpowder.currentSimulation.Count > 0)
		{
			foreach (MonoBehaviour script in scripts)
			{
				Send(script, "Update");
			}
			// The new scene is loaded only after every script of the old one has had this frame's
			// Update.
			if (Application.levelToLoad != null)
			{
				scripts = Load<T>(Application.levelToLoad);
			}
		}
		// 1 when any test failed, else 0.
		return Gunpowder.failCount > 0 ? 1 : 0;
	}

	private static List<MonoBehaviour> Load<T>(string name) where T : Gunpowder, new()
	{
		// Cleared before any return, so a name that fails to load is not tried again on every
		// frame.
		Application.levelToLoad = null;
		if (name != "test")
		{
			Debug.LogError("Scene '" + name + "' couldn't be loaded: this host has only the scene 'test'");
			return new List<MonoBehaviour>();
		}
		// GameObject's constructor adds each new object to this list, so clearing it first leaves
		// Find with only the new scene's objects.
		GameObject.sceneObjects.Clear();
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		scripts.Add(Add<player>("player", new Vector3(0f, 0f, 0f)));
		scripts.Add(Add<ball>("ball", new Vector3(2f, 0f, 0f)));
		scripts.Add(Add<box>("box", new Vector3(4f, 0f, 0f)));
		// Added last, so the spec runner's Start and Update come after those of the scene's
		// scripts in each frame.
		scripts.Add(Add<T>("SpecRunner", new Vector3(0f, 0f, 0f)));
		foreach (MonoBehaviour script in scripts)
		{
			Send(script, "Start");
		}
		return scripts;
	}

	private static S Add<S>(string name, Vector3 position) where S : MonoBehaviour, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = position;
		return gameObject.AddComponent<S>();
	}

	private static void Send(MonoBehaviour script, string message)
	{
		// Only a public method of this name with no parameters is found, and a script without one
		// is skipped.
		MethodInfo method = script.GetType().GetMethod(message, Type.EmptyTypes);
		if (method != null)
		{
			method.Invoke(script, null);
		}
	}
}
