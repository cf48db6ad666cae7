// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): enough for the game's scripts to run, with no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}
		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Engine.destroyQueue.Add(obj);
		}
		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}
		/// <summary>
		/// Unity applies this only to a root object and warns for a child. This stub marks the
		/// child's root instead.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.keepOnLoad = true;
		}
		public static T FindObjectOfType<T>() where T : Object
		{
			// This stub searches inactive objects too. Unity's FindObjectOfType skips them.
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go is T found) return found;
				T component = go.GetComponent<T>();
				if (component) return component;
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool keepOnLoad;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Only the flag changes here. Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
			{
				if (component is T found && component) return found;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go && go.tag == tag && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal void Call(string method)
		{
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (info != null)
				{
					info.Invoke(this, null);
					return;
				}
			}
		}
		/// <summary>Runs the routine at once up to its first yield.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			Engine.Step(coroutine);
			return coroutine;
		}
		/// <summary>Ends this behaviour's routines; a running one goes on to its next yield.</summary>
		public void StopAllCoroutines()
		{
			foreach (Coroutine coroutine in Engine.coroutines)
			{
				if (coroutine.owner == this) coroutine.stopped = true;
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 up = Vector3.up;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>
		/// Positions in this stub are plain world values, so moving a parent doesn't move its
		/// children as it does in Unity.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float until;
		internal bool endOfFrame, stopped, done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
