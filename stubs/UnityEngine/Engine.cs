// Stand-in for the Unity engine's player loop: scenes and prefabs read from plain layout files,
// Awake/Start/Update found by name, Invoke, coroutines, end-of-frame Destroy and level loads.
// Engine itself is the stand-in's own entry for the host (play/) and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>One frame of game time, at the 50 frames a second that Welcome asks for.</summary>
		public const float Step = 0.02f;

		/// <summary>Where Resources/ and Scenes/ are read from.</summary>
		public static string DataPath = AppContext.BaseDirectory;

		/// <summary>Exceptions thrown by scripts; the engine logs them and goes on, as Unity does.</summary>
		public static readonly List<string> Errors = new List<string>();

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
		internal static int building;

		private static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		private static readonly List<Object> doomed = new List<Object>();
		private static readonly List<Invocation> invocations = new List<Invocation>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<KeyValuePair<double, Object>> timed = new List<KeyValuePair<double, Object>>();
		private static readonly List<Action> posted = new List<Action>();
		private static readonly Dictionary<string, Layout> prefabs = new Dictionary<string, Layout>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static Dictionary<string, Type> types;
		private static string pendingLevel;

		private class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double at;
		}

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
		}

		/// <summary>An empty world: no objects, no saved prefs, time and input at zero.</summary>
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray())
				Kill(go);
			roots.Clear();
			kept.Clear();
			doomed.Clear();
			invocations.Clear();
			routines.Clear();
			posted.Clear();
			timed.Clear();
			loading.Clear();
			Errors.Clear();
			pendingLevel = null;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Application.Reset();
		}

		public static void LoadFirstScene(string name)
		{
			LoadScene(name);
		}

		/// <summary>Runs an action at the start of the next frame (the native layer's answers).</summary>
		public static void Post(Action action)
		{
			posted.Add(action);
		}

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Step - 0.0001);
			for (int i = 0; i < frames && !Application.quitRequested; i++)
				Frame();
		}

		public static void Frame()
		{
			Time.Advance();
			Action[] actions = posted.ToArray();
			posted.Clear();
			foreach (Action action in actions)
				Guard(action);

			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour b in scripts)
			{
				if (Live(b) && !b.started)
				{
					b.started = true;
					Send(b, "Start", null);
				}
			}
			// FixedUpdate runs exactly once per frame here, whatever the fixed timestep, while
			// Unity may call it zero or several times in one frame.
			foreach (MonoBehaviour b in scripts)
				if (Live(b) && b.started)
					Send(b, "FixedUpdate", null);
			foreach (MonoBehaviour b in scripts)
				if (Live(b) && b.started)
					Send(b, "Update", null);

			// No LateUpdate is sent, unlike Unity, which calls it after every script's Update.
			foreach (Invocation due in invocations.ToArray())
				if (due.at <= Time.now + 0.00001 && invocations.Remove(due) && !due.target.destroyed)
					Send(due.target, due.method, null);

			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (routine.frame != Time.frameCount)
					Advance(routine);
			}

			foreach (KeyValuePair<double, Object> due in timed.ToArray())
				if (due.Key <= Time.now + 0.00001 && timed.Remove(due))
					doomed.Add(due.Value);

			foreach (AsyncOperation op in loading.ToArray())
				op.Advance();

			Input.EndFrame();
			EndFrame();
		}

		private static void EndFrame()
		{
			Object[] list = doomed.ToArray();
			doomed.Clear();
			foreach (Object obj in list)
			{
				GameObject go = obj as GameObject;
				Component component = obj as Component;
				// A Transform queued for destruction is skipped silently here, while Unity does
				// not allow destroying a Transform and logs an error.
				if (go != null)
					Kill(go);
				else if (component != null && !(component is Transform))
				{
					component.destroyed = true;
					component.gameObject.components.Remove(component);
				}
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		internal static void RequestLevel(string name)
		{
			pendingLevel = name;
		}

		private static void LoadScene(string name)
		{
			foreach (GameObject go in roots.ToArray())
				if (!kept.Contains(go))
					Kill(go);
			Application.loadedLevelName = name;
			Layout layout = Layout.Read(Path.Combine(DataPath, "Scenes", name + ".txt"));
			if (layout == null)
				throw new InvalidOperationException("no scene layout Scenes/" + name + ".txt");
			Spawn(layout);
		}

		internal static Object LoadPrefab(string path)
		{
			Layout layout;
			if (!prefabs.TryGetValue(path, out layout))
			{
				layout = Layout.Read(Path.Combine(DataPath, "Resources", path + ".txt"));
				prefabs[path] = layout;
			}
			return layout == null ? null : new GameObject(path, layout);
		}

		internal static Object Instantiate(Object original)
		{
			GameObject template = original as GameObject;
			if (ReferenceEquals(template, null) || template.prefab == null)
				throw new NotSupportedException("the stand-in instantiates prefabs of Resources.Load only");
			return Spawn(template.prefab)[0];
		}

		private static List<GameObject> Spawn(Layout layout)
		{
			List<GameObject> made;
			building++;
			try
			{
				made = layout.Build();
			}
			finally
			{
				building--;
			}
			roots.AddRange(made);
			foreach (GameObject go in made)
				Bind(go);
			foreach (GameObject go in made)
				Wake(go);
			return made;
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null))
				doomed.Add(obj);
		}

		internal static void DestroyLater(Object obj, float t)
		{
			double at = Time.now + t;
			timed.Add(new KeyValuePair<double, Object>(at, obj));
		}

		internal static void Keep(Object target)
		{
			GameObject go = target as GameObject;
			if (ReferenceEquals(go, null) && target is Component)
				go = ((Component)target).gameObject;
			while (!ReferenceEquals(go.transform.parent, null))
				go = go.transform.parent.gameObject;
			kept.Add(go);
		}

		private static void Kill(GameObject go)
		{
			Transform parent = go.transform.parent;
			if (ReferenceEquals(parent, null))
				roots.Remove(go);
			else
				parent.children.Remove(go.transform);
			// Objects and components are only flagged as destroyed, with no OnDisable or OnDestroy
			// sent, while Unity sends these to each script being destroyed.
			foreach (GameObject each in Tree(go))
			{
				each.destroyed = true;
				foreach (Component c in each.components)
					c.destroyed = true;
			}
			kept.Remove(go);
		}

		/// <summary>The object and all below it, parents before children, in file order.</summary>
		internal static List<GameObject> Tree(GameObject top)
		{
			List<GameObject> list = new List<GameObject>();
			AddTree(top, list);
			return list;
		}

		private static void AddTree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.children)
				AddTree(child.gameObject, list);
		}

		public static List<GameObject> AllObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in roots.ToArray())
				AddTree(root, list);
			return list;
		}

		private static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in AllObjects())
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						list.Add((MonoBehaviour)c);
			return list;
		}

		private static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Wake(GameObject top)
		{
			foreach (GameObject go in Tree(top))
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (c.awoken || c.destroyed)
				return;
			c.awoken = true;
			// Only Awake is sent, while Unity follows it with OnEnable for an enabled script on an
			// active object.
			if (c is MonoBehaviour)
				Send(c, "Awake", null);
		}

		/// <summary>Unity's messages: found by name, private or public, most-derived first.</summary>
		internal static bool Send(Component target, string name, object[] args)
		{
			int count = args == null ? 0 : args.Length;
			MethodInfo method = FindMethod(target.GetType(), name, count);
			if (method == null)
				return false;
			try
			{
				object result = method.Invoke(target, args);
				if (result is IEnumerator && target is MonoBehaviour)
					StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Fail(target.GetType().Name + "." + name, e.InnerException);
			}
			return true;
		}

		private static MethodInfo FindMethod(Type type, string name, int count)
		{
			string key = type.FullName + ":" + name + ":" + count;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length == count)
					{
						found = m;
						break;
					}
			methods[key] = found;
			return found;
		}

		private static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Fail("posted action", e);
			}
		}

		private static void Fail(string where, Exception e)
		{
			string text = where + ": " + e;
			Errors.Add(text);
			Debug.Log(text);
		}

		internal static void Invoke(MonoBehaviour target, string method, float time)
		{
			invocations.Add(new Invocation { target = target, method = method, at = Time.now + time });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => i.target == target && i.method == method);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps, frame = Time.frameCount };
			routines.Add(routine);
			Advance(routine);
		}

		/// <summary>
		/// The value a coroutine yields is ignored, so a WaitForSeconds or a nested coroutine
		/// resumes on the next frame, while Unity waits for the time to pass or for the nested
		/// routine to finish.
		/// </summary>
		private static void Advance(Routine routine)
		{
			try
			{
				if (!routine.steps.MoveNext())
					routines.Remove(routine);
			}
			catch (Exception e)
			{
				routines.Remove(routine);
				Fail(routine.owner.GetType().Name + " coroutine", e);
			}
		}

		internal static Type FindType(string name)
		{
			if (types == null)
			{
				types = new Dictionary<string, Type>();
				foreach (Type t in typeof(Engine).Assembly.GetTypes())
					if ((t.Namespace == null || t.Namespace == "UnityEngine") && !t.IsNested && typeof(Component).IsAssignableFrom(t))
						types[t.Name] = t;
			}
			Type found;
			if (!types.TryGetValue(name, out found))
				throw new InvalidOperationException("layout names an unknown component: " + name);
			return found;
		}

		/// <summary>
		/// Every public field still null takes the descendants named like it: a GameObject field the
		/// object, a component field that object's component, an array or List all of them.
		/// </summary>
		private static void Bind(GameObject root)
		{
			foreach (GameObject go in Tree(root))
				foreach (Component c in go.components)
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						if (f.GetValue(c) == null)
							BindField(c, f);
		}

		private static void BindField(Component c, FieldInfo f)
		{
			Type type = f.FieldType;
			Type element = type.IsArray ? type.GetElementType()
				: type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
			Type wanted = element ?? type;
			if (wanted != typeof(GameObject) && !typeof(Component).IsAssignableFrom(wanted))
				return;
			List<object> found = new List<object>();
			foreach (GameObject go in Tree(c.gameObject))
			{
				if (go == c.gameObject || go.name != f.Name)
					continue;
				object value = wanted == typeof(GameObject) ? (object)go : go.components.Find(x => wanted.IsInstanceOfType(x));
				if (value != null)
					found.Add(value);
				if (value != null && element == null)
					break;
			}
			if (element == null)
			{
				if (found.Count > 0)
					f.SetValue(c, found[0]);
			}
			else if (type.IsArray)
			{
				Array array = Array.CreateInstance(element, found.Count);
				for (int i = 0; i < found.Count; i++)
					array.SetValue(found[i], i);
				f.SetValue(c, array);
			}
			else
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object value in found)
					list.Add(value);
				f.SetValue(c, list);
			}
		}
	}

	/// <summary>
	/// A layout file: one object a line, two spaces of indent per level; the first word is the
	/// name, "#Word" the tag, the other words component class names.
	/// </summary>
	internal sealed class Layout
	{
		private class Node
		{
			public string name;
			public string tag = "Untagged";
			public readonly List<string> components = new List<string>();
			public readonly List<Node> children = new List<Node>();
		}

		private readonly List<Node> tops = new List<Node>();

		public static Layout Read(string path)
		{
			if (!File.Exists(path))
				return null;
			Layout layout = new Layout();
			List<Node> open = new List<Node>();
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Trim().Length == 0)
					continue;
				int depth = (line.Length - line.TrimStart(' ').Length) / 2;
				Node node = new Node();
				foreach (string word in line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				{
					if (node.name == null)
						node.name = word;
					else if (word.StartsWith("#"))
						node.tag = word.Substring(1);
					else
						node.components.Add(word);
				}
				if (depth == 0)
					layout.tops.Add(node);
				else
					open[depth - 1].children.Add(node);
				if (open.Count > depth)
					open.RemoveRange(depth, open.Count - depth);
				open.Add(node);
			}
			return layout;
		}

		public List<GameObject> Build()
		{
			List<GameObject> made = new List<GameObject>();
			foreach (Node node in tops)
				made.Add(Make(node));
			return made;
		}

		private static GameObject Make(Node node)
		{
			GameObject go = new GameObject(node.name, null);
			go.tag = node.tag;
			foreach (string component in node.components)
				go.AddComponent(Engine.FindType(component));
			foreach (Node child in node.children)
				Make(child).transform.Link(go.transform);
			return go;
		}
	}
}
