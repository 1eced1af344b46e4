// Stand-in for the Unity engine, a host that does not run here and is not rebuilt. It holds only the
// members the game's scripts call, and the engine's own part that the start (play/) and the tests
// drive: scenes of GameObjects built by registered builders, Awake and Start on load, and frames
// that run Update and OnGUI on every script, with a tap passed on to the IMGUI buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => Debug.Log(message);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf;
		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// Unlike Unity, adding a script does not run its Awake; only a scene load calls Awake and
		/// Start.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// An unknown tag gives an empty array here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
	}

	// The engine's own part: the host registers its scene builders, boots, and runs the frames.
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static bool QuitRequested;
		internal static object PendingLevel;
		static (string name, Action build)[] scenes;

		// A fresh run of the game: PlayerPrefs empty, time at 0, scene 0 loaded.
		public static void Boot(params (string name, Action build)[] sceneBuilders)
		{
			scenes = sceneBuilders;
			PlayerPrefs.values.Clear();
			Debug.Lines.Clear();
			Advertisement.Shown.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			QuitRequested = false;
			PendingLevel = null;
			Load(0);
		}

		public static IEnumerable<T> Scripts<T>() => Objects.SelectMany(o => o.components).OfType<T>();

		// One frame of the given seconds, with a tap at a screen point or none.
		public static void Frame(float seconds, (float x, float y)? tap = null)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Call("Update");
			GUI.Begin(tap);
			Call("OnGUI");
			if (PendingLevel != null)
			{
				var level = PendingLevel;
				PendingLevel = null;
				Load(level);
			}
		}

		static void Load(object level)
		{
			int index = level is string sceneName ? Array.FindIndex(scenes, s => s.name == sceneName) : (int)level;
			if (index < 0 || index >= scenes.Length)
			{
				Debug.Log("Scene '" + level + "' couldn't be loaded: it is not in the build");
				return;
			}
			Objects.Clear();
			GUI.Drawn.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			Time.timeSinceLevelLoad = 0;
			scenes[index].build();
			// Unity's serializer gives each public GUIStyle or GUISkin field left null an instance.
			foreach (var script in Scripts<MonoBehaviour>())
				foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (field.FieldType == typeof(GUIStyle) && field.GetValue(script) == null)
						field.SetValue(script, new GUIStyle { name = field.Name });
					if (field.FieldType == typeof(GUISkin) && field.GetValue(script) == null)
						field.SetValue(script, new GUISkin { name = field.Name });
				}
			Call("Awake");
			Call("Start");
		}

		// Calls a script's own method by name, as Unity does, on the scripts of active objects.
		static void Call(string method)
		{
			foreach (var script in Scripts<MonoBehaviour>().ToArray())
			{
				var found = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
				if (found != null && script.gameObject.activeSelf)
					Invoke(script, found, null);
			}
		}

		// Runs a script's method; what it throws is logged, as Unity logs it, and the game goes on.
		public static void Invoke(MonoBehaviour script, MethodInfo method, object[] arguments)
		{
			try
			{
				method.Invoke(script, arguments);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
