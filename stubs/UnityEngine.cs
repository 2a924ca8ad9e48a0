// A stand-in for the Unity engine, which is not rebuilt here: only the members that src/ and the example call.
// There is no input device (Input answers 0 and false) and no rendering; the example plays the host's part:
// it builds the scene, calls Start and Update, and loads the scene that Application.LoadLevel asks for.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	[Serializable]
	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	[Serializable]
	public class Transform
	{
		public Vector3 position;
	}

	[Serializable]
	public class Renderer
	{
		public bool enabled = true;
	}

	[Serializable]
	public class GameObject
	{
		// The objects of the loaded scene; the host clears it when it loads a scene.
		public static List<GameObject> sceneObjects = new List<GameObject>();

		public string name;

		public Transform transform = new Transform();

		public Renderer renderer = new Renderer();

		public GameObject(string name)
		{
			this.name = name;
			sceneObjects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return sceneObjects.Find(delegate(GameObject gameObject) { return gameObject.name == name; });
		}

		public virtual T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			return component;
		}
	}

	[Serializable]
	public class Component
	{
		public GameObject gameObject;

		public virtual Transform transform
		{
			get
			{
				return gameObject.transform;
			}
		}

		public virtual Renderer renderer
		{
			get
			{
				return gameObject.renderer;
			}
		}
	}

	[Serializable]
	public class MonoBehaviour : Component
	{
	}

	public static class Input
	{
		public static float GetAxis(string axisName)
		{
			return 0f;
		}

		public static bool GetButton(string buttonName)
		{
			return false;
		}

		public static bool GetKey(string name)
		{
			return false;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Unity fixes Time.time for the whole frame; this stub reads the clock since the process
		/// started on every call.
		/// </summary>
		public static float time
		{
			get
			{
				return (float)(DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds;
			}
		}
	}

	public static class Application
	{
		// The scene asked for, which the host loads at the end of the frame.
		public static string levelToLoad;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}
	}
}
