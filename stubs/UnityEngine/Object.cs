// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform and the
// small built-in components): only the members the game's scripts call, doing the real work.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Instantiate(original);
		}

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.DestroyLater(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Engine.Keep(target);
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject go in Engine.AllObjects())
			{
				T found = go.GetComponent<T>();
				if (found != null && go.activeInHierarchy)
					return found;
			}
			return null;
		}

		private static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// Unity's rule: a destroyed object equals null and converts to false.
		public static implicit operator bool(Object exists)
		{
			return Alive(exists);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b))
				return Alive(a) == Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == (other as Object);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Gives the bare name. Unity's Object.ToString adds the type name in parentheses.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly Layout prefab;
		private bool active = true;
		private readonly Transform ownTransform;

		public string tag = "Untagged";

		public GameObject(string name) : this(name, null)
		{
			Engine.roots.Add(this);
		}

		internal GameObject(string name, Layout prefab)
		{
			this.name = name;
			this.prefab = prefab;
			ownTransform = new Transform();
			Attach(ownTransform);
		}

		/// <summary>
		/// An undefined tag finds nothing and gives null here, unlike Unity, which throws for a tag
		/// missing from its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.AllObjects())
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.AllObjects())
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = ownTransform.parent;
				return active && !destroyed && (ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy)
				Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			Attach(component);
			if (activeInHierarchy && Engine.building == 0)
				Engine.Wake(component);
			return component;
		}

		private void Attach(Component component)
		{
			component.owner = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			foreach (GameObject go in Engine.Tree(this))
			{
				T found = go.GetComponent<T>();
				if (found != null && go.activeInHierarchy)
					return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Tree(this))
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T && !c.destroyed)
							found.Add((T)c);
			return found.ToArray();
		}

		/// <summary>Calls the named method, private or public, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (!c.destroyed)
					Engine.Send(c, methodName, value == null ? null : new object[] { value });
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;
		internal bool started;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return owner.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.CancelInvoke(this, methodName);
		}

		/// <summary>Runs the routine at once up to its first yield, then one step a frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }

		public Transform parent
		{
			get { return parentTransform; }
			// Leaves localPosition unchanged. Unity's parent setter keeps the world position
			// instead and adjusts the local one to match.
			set
			{
				if (ReferenceEquals(parentTransform, null))
					Engine.roots.Remove(gameObject);
				else
					parentTransform.children.Remove(this);
				Link(value);
				if (ReferenceEquals(value, null))
					Engine.roots.Add(gameObject);
				if (gameObject.activeInHierarchy)
					Engine.Wake(gameObject);
			}
		}

		internal void Link(Transform newParent)
		{
			parentTransform = newParent;
			if (!ReferenceEquals(newParent, null))
				newParent.children.Add(this);
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Adds the angles straight onto localEulerAngles. Unity turns the transform by a
		/// quaternion in local space, so its angles come back normalised and can differ after turns
		/// about more than one axis.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}
	}

	public class Collider : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Keeps the playing state; no sound is made.</summary>
	public class AudioSource : Behaviour
	{
		private bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class WaitForEndOfFrame
	{
	}
}
