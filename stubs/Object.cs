// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_sName;
		internal bool m_bDestroyed;

		public virtual string name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		//A destroyed object counts as null, as in Unity
		private static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_bDestroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if(IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object o)
		{
			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		//A copy of a prefab with its children and components, in the scene
		public static Object Instantiate(Object original)
		{
			// Only GameObjects can be copied here; Unity also accepts a component and copies its
			// object.
			GameObject copy = ((GameObject)original).Clone();
			copy.name += "(Clone)";
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// A component passed here is ignored, while Unity keeps its object.
			GameObject go = target as GameObject;
			if(go)
				go.m_bKeep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach(GameObject go in Application.SceneObjects(true))
				foreach(Component c in go.m_Components)
					if(type.IsInstanceOfType(c))
						return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_bActive = true;
		internal bool m_bKeep;
		public string tag = "Untagged";
		public Transform transform;

		//Joins the loaded scene
		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Application.s_Roots.Add(this);
		}

		//Stand-in only, for the host: a prefab, kept outside the scene
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			Application.s_Roots.Remove(go);
			return go;
		}

		public bool activeSelf
		{
			get { return m_bActive; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public static GameObject Find(string name)
		{
			// Only exact names match; Unity also accepts a "parent/child" path.
			foreach(GameObject go in Application.SceneObjects(true))
				if(go.name == name)
					return go;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in m_Components)
				if(c is T)
					return (T)c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<GameObject> tree = new List<GameObject>();
			Collect(tree, true);
			List<T> found = new List<T>();
			foreach(GameObject go in tree)
				foreach(Component c in go.m_Components)
					if(c is T)
						found.Add((T)c);
			return found.ToArray();
		}

		//At run time the new component wakes at once
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.m_GameObject = this;
			m_Components.Add(c);
			if(!Application.s_bBuilding)
				c.Wake();
			return c;
		}

		public void SetActiveRecursively(bool state)
		{
			m_bActive = state;
			foreach(Transform child in transform.m_Children)
				child.gameObject.SetActiveRecursively(state);
		}

		//Calls the method, private ones too, on every MonoBehaviour of the object
		public void SendMessage(string methodName)
		{
			bool bReceived = false;
			foreach(Component c in m_Components.ToArray())
			{
				MonoBehaviour behaviour = c as MonoBehaviour;
				if(!ReferenceEquals(behaviour, null) && behaviour.Call(methodName))
					bReceived = true;
			}
			if(!bReceived)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		internal void Collect(List<GameObject> list, bool bActiveOnly)
		{
			if(bActiveOnly && !m_bActive)
				return;
			list.Add(this);
			foreach(Transform child in transform.m_Children)
				child.gameObject.Collect(list, bActiveOnly);
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.m_bActive = m_bActive;
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			foreach(Component c in m_Components)
			{
				if(c is Transform)
					continue;
				// The copy is shallow, so fields still point at the original's objects, where
				// Unity remaps references inside the copied tree.
				Component cc = c.Copy();
				cc.m_GameObject = copy;
				copy.m_Components.Add(cc);
			}
			foreach(Transform child in transform.m_Children)
				child.gameObject.Clone().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_bAwake;
		internal bool m_bStarted;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.transform; }
		}

		public AudioSource audio
		{
			get { return m_GameObject.audio; }
		}

		public Collider collider
		{
			get { return m_GameObject.GetComponent<Collider>(); }
		}

		public Renderer renderer
		{
			get { return m_GameObject.renderer; }
		}

		public string tag
		{
			get { return m_GameObject.tag; }
		}

		public override string name
		{
			get { return m_GameObject.name; }
		}

		public T GetComponent<T>() where T : Component
		{
			return m_GameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			m_GameObject.SendMessage(methodName);
		}

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.m_bAwake = c.m_bStarted = false;
			return c;
		}

		internal void Wake()
		{
			m_bAwake = true;
			MonoBehaviour behaviour = this as MonoBehaviour;
			if(!ReferenceEquals(behaviour, null))
				behaviour.Call("Awake");
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Application.StartRoutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		//Calls a method without parameters by name, private ones too; false when there is none
		internal bool Call(string methodName)
		{
			// Only methods without parameters are found, and a returned IEnumerator is dropped, so
			// an IEnumerator Start never runs as a coroutine, unlike in Unity.
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(method == null)
				return false;
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			return true;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// Position is a plain world value, so moving a parent leaves its children in place, unlike
		/// in Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> m_Children = new List<Transform>();
		private Transform m_Parent;

		//A root joins the scene's roots, a child its parent's children
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if(m_Parent == null)
					Application.s_Roots.Remove(gameObject);
				else
					m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if(value == null)
					Application.s_Roots.Add(gameObject);
				else
					value.m_Children.Add(this);
			}
		}

		public void Translate(float x, float y, float z)
		{
			position = position + new Vector3(x, y, z);
		}
	}
}
