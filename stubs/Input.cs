// Stand-in for Unity's input (UnityEngine): touches and keys, set by the host for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public enum KeyCode
	{
		Escape,
		R
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		private static List<Touch> s_Touches = new List<Touch>();
		private static List<KeyCode> s_Keys = new List<KeyCode>();

		public static int touchCount
		{
			get { return s_Touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return s_Touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return s_Keys.Contains(key);
		}

		public static bool GetKey(KeyCode key)
		{
			return s_Keys.Contains(key);
		}

		//A phone has no mouse
		public static bool GetMouseButtonDown(int button)
		{
			return false;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return false;
		}

		public static Vector3 mousePosition
		{
			get { return new Vector3(); }
		}

		//Stand-in only, for the host: a touch for this frame
		public static void SetTouch(TouchPhase phase, Vector2 position)
		{
			Touch touch = new Touch();
			touch.phase = phase;
			touch.position = position;
			s_Touches.Add(touch);
		}

		//Stand-in only, for the host: a key down for this frame
		public static void SetKey(KeyCode key)
		{
			s_Keys.Add(key);
		}

		internal static void Clear()
		{
			s_Touches.Clear();
			s_Keys.Clear();
		}
	}
}
