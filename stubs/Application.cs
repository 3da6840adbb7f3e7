// Stand-in for the Unity player (UnityEngine): scenes, the frame loop, coroutines, time, screen and log.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		private class Routine
		{
			public MonoBehaviour m_Owner;
			public IEnumerator m_Body;
			public double m_fWake;
			public int m_nFrame;
		}

		internal static List<GameObject> s_Roots = new List<GameObject>();
		internal static bool s_bBuilding;
		private static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		private static List<Routine> s_Routines = new List<Routine>();
		private static string s_sPendingLevel;
		private static double s_fTime;
		private static int s_nFrame;

		public static string loadedLevelName;

		//Takes effect at the end of the frame
		public static void LoadLevel(string name)
		{
			s_sPendingLevel = name;
		}

		public static void Quit()
		{
			foreach(MonoBehaviour behaviour in Behaviours())
				behaviour.Call("OnApplicationQuit");
			PlayerPrefs.Save();
		}

		//Stand-in only, for the host: the builder of a scene's objects
		public static void AddScene(string name, Action builder)
		{
			s_Scenes[name] = builder;
		}

		//Stand-in only, for the host: a fresh start in the first scene
		public static void Start(string firstLevel)
		{
			foreach(GameObject root in s_Roots)
				root.m_bKeep = false;
			s_Routines.Clear();
			Input.Clear();
			Load(firstLevel);
		}

		//Stand-in only, for the host: one frame
		public static void Frame(float deltaTime)
		{
			s_nFrame++;
			s_fTime += deltaTime;
			Time.deltaTime = deltaTime;

			//Awake on every component not yet woken, Start on those not started, then Update
			List<Component> sleeping;
			while((sleeping = Components(false)).Count > 0)
				foreach(Component c in sleeping)
					c.Wake();
			foreach(MonoBehaviour behaviour in Behaviours())
			{
				if(behaviour.m_bStarted)
					continue;
				behaviour.m_bStarted = true;
				behaviour.Call("Start");
			}
			foreach(MonoBehaviour behaviour in Behaviours())
				if(behaviour.m_bStarted)
					behaviour.Call("Update");

			foreach(Routine routine in s_Routines.ToArray())
			{
				if(routine.m_Owner.m_bDestroyed)
					s_Routines.Remove(routine);
				else if(routine.m_nFrame < s_nFrame && s_fTime >= routine.m_fWake - 0.0001 && !Step(routine))
					s_Routines.Remove(routine);
			}

			Input.Clear();
			if(s_sPendingLevel != null)
				Load(s_sPendingLevel);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.m_Owner = owner;
			routine.m_Body = body;
			if(Step(routine))
				s_Routines.Add(routine);
		}

		//Runs a coroutine to its next yield; false when it has ended
		private static bool Step(Routine routine)
		{
			if(!routine.m_Body.MoveNext())
				return false;
			WaitForSeconds wait = routine.m_Body.Current as WaitForSeconds;
			routine.m_fWake = s_fTime + (wait != null ? wait.m_fSeconds : 0);
			routine.m_nFrame = s_nFrame;
			return true;
		}

		//Everything not kept by DontDestroyOnLoad is destroyed, then the scene is built
		private static void Load(string name)
		{
			s_sPendingLevel = null;
			foreach(GameObject root in s_Roots.ToArray())
			{
				if(root.m_bKeep)
					continue;
				s_Roots.Remove(root);
				List<GameObject> tree = new List<GameObject>();
				root.Collect(tree, false);
				foreach(GameObject go in tree)
				{
					go.m_bDestroyed = true;
					foreach(Component c in go.m_Components)
						c.m_bDestroyed = true;
				}
			}
			s_bBuilding = true;
			s_Scenes[name]();
			s_bBuilding = false;
			loadedLevelName = name;
			Debug.Log("[scene] " + name);
		}

		internal static List<GameObject> SceneObjects(bool bActiveOnly)
		{
			List<GameObject> list = new List<GameObject>();
			foreach(GameObject root in s_Roots.ToArray())
				root.Collect(list, bActiveOnly);
			return list;
		}

		private static List<Component> Components(bool bAwake)
		{
			List<Component> list = new List<Component>();
			foreach(GameObject go in SceneObjects(true))
				foreach(Component c in go.m_Components)
					if(c.m_bAwake == bAwake)
						list.Add(c);
			return list;
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach(Component c in Components(true))
				if(c is MonoBehaviour)
					list.Add((MonoBehaviour)c);
			return list;
		}
	}

	public class WaitForSeconds
	{
		internal float m_fSeconds;

		public WaitForSeconds(float seconds)
		{
			m_fSeconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	//Set by the host
	public static class Screen
	{
		public static int width = 320;
		public static int height = 480;
	}

	public static class QualitySettings
	{
		public static int masterTextureLimit;
	}

	public static class Debug
	{
		//A release build on a phone
		public static bool isDebugBuild
		{
			get { return false; }
		}

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("[error] " + message);
		}
	}
}
