/*
 * Stand-in for the Unity engine: the host side that Unity keeps to itself. It holds the scene,
 * runs the frame loop at a fixed step of 0.02 s, wakes and starts behaviours, delivers messages by
 * name, runs coroutines and Invoke calls, clones prefabs and loads levels through the loader that
 * the start program registers. Script exceptions are logged and counted, and the frame goes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each Step advances time by exactly this much and runs FixedUpdate once, unlike Unity,
		/// where frame time varies and FixedUpdate may run zero, one or several times in a frame.
		/// </summary>
		public const float FixedStep = 0.02f;

		/// <summary>Builds the named scene; false for a name it does not know.</summary>
		public static Func<string, bool> SceneLoader;
		public static TextWriter Out = Console.Out;
		/// <summary>Every line logged, in order.</summary>
		public static readonly List<string> Log = new List<string>();
		public static int ExceptionCount;
		public static int ErrorCount;
		public static bool QuitRequested;

		internal static int frameCount;
		internal static bool loading;
		internal static string sceneName;
		internal static string pendingScene;
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		/// <summary>Clears the scene, time, input, PlayerPrefs and counters, as at a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in scene)
				go.destroyed = true;
			scene.Clear();
			toDestroy.Clear();
			routines.Clear();
			invocations.Clear();
			Log.Clear();
			PlayerPrefs.ints.Clear();
			Social.Reset();
			Physics.Reset();
			Input.EndFrame();
			Input.mousePosition = new Vector3(-10000f, -10000f, 0f);
			frameCount = 0;
			ExceptionCount = ErrorCount = 0;
			QuitRequested = false;
			pendingScene = sceneName = null;
		}

		/// <summary>A GameObject kept out of the scene (never found, updated or woken) until Instantiate clones it in.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, false);

		public static void Write(string line)
		{
			Log.Add(line);
			Out.WriteLine(line);
		}

		static void Report(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			ExceptionCount++;
			Write("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
		}

		internal static void Add(GameObject go)
		{
			go.inScene = true;
			scene.Add(go);
		}

		internal static GameObject Root(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			while (go.transform.parent != null)
				go = go.transform.parent.gameObject;
			return go;
		}

		internal static GameObject FindActive(Predicate<GameObject> match)
		{
			foreach (GameObject go in scene)
				if (!go.destroyed && go.activeInHierarchy && match(go))
					return go;
			return null;
		}

		/// <summary>The active objects of the scene, as a snapshot.</summary>
		public static List<GameObject> Active() => scene.FindAll(go => !go.destroyed && go.activeInHierarchy);

		/// <summary>Loads a level now: the scene is cleared but for DontDestroyOnLoad objects, built, then woken.</summary>
		public static void LoadLevel(string name)
		{
			pendingScene = null;
			foreach (GameObject go in scene.ToArray())
				if (!Root(go).keepOnLoad)
					Remove(go);
			Physics.Reset();
			int first = scene.Count;
			loading = true;
			bool known;
			try
			{
				known = SceneLoader != null && SceneLoader(name);
			}
			finally
			{
				loading = false;
			}
			if (!known)
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded");
				return;
			}
			sceneName = name;
			foreach (GameObject go in scene.GetRange(first, scene.Count - first))
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						Awake(c);
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			scene.Remove(go);
			if (go.transform.parent != null && !go.transform.parent.gameObject.destroyed)
				go.transform.parent.children.Remove(go.transform);
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
		}

		internal static void Destroy(Object obj)
		{
			if ((object)obj != null)
				toDestroy.Add(obj);
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = Clone(source, map, null);
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = position ?? source.transform.position;
			clone.transform.rotation = rotation ?? source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			Place(clone);
			foreach (Object o in map.Values)
				if (o is Component c && c.gameObject.activeInHierarchy)
					Awake(c);
			return original is GameObject ? clone : map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map, Transform parent)
		{
			GameObject go = new GameObject(source.name, false) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(copy);
					map[c] = copy;
				}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, map, go.transform);
			return go;
		}

		/// <summary>Copies the serialized fields; references into the cloned hierarchy point to the clone's own.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// A MonoBehaviour's private fields are skipped whatever their attributes,
					// unlike Unity, which also copies private fields marked SerializeField.
					if (f.IsNotSerialized || f.IsInitOnly || (from is MonoBehaviour && !f.IsPublic))
						continue;
					object value = f.GetValue(from);
					// Each Material reference becomes a fresh Material that carries only
					// mainTexture, so a clone never shares its source's material, unlike Unity,
					// where the clone keeps referring to the same material.
					if (value is Material m)
						value = new Material { mainTexture = m.mainTexture };
					else if (value is Object o && map.TryGetValue(o, out Object inClone))
						value = inClone;
					f.SetValue(to, value);
				}
			if (from is Behaviour b)
				((Behaviour)to).enabled = b.enabled;
		}

		internal static void Unplace(GameObject go)
		{
			go.inScene = false;
			scene.Remove(go);
			foreach (Transform child in go.transform.children)
				Unplace(child.gameObject);
		}

		static void Place(GameObject go)
		{
			Add(go);
			foreach (Transform child in go.transform.children)
				Place(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			routines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner) => routines.ForEach(c => c.done |= c.owner == owner);

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Report(e);
				return;
			}
			c.waitFor = c.routine.Current as Coroutine;
			c.resumeAt = c.routine.Current is WaitForSeconds w ? frameCount * (double)FixedStep + w.seconds : 0;
			c.resumeFrame = frameCount + 1;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float rate) =>
			invocations.Add(new Invocation { owner = owner, method = method, due = frameCount * (double)FixedStep + time, rate = rate });

		static bool Alive(MonoBehaviour b) => !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

		/// <summary>Calls a message on one behaviour, whatever its access; an IEnumerator result runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null)
				return false;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				// A null reaches a value-type parameter as its default, as reflection passes it.
				object result = m.Invoke(b, ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) });
				if (result is IEnumerator routine)
					StartCoroutine(b, routine);
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			return System.Convert.ChangeType(value, type);
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length > found.GetParameters().Length))
						found = m;
			return methods[(type, name)] = found;
		}

		/// <summary>An engine message (Start, OnTriggerEnter …) to every behaviour of the object; no receiver is no error.</summary>
		internal static void Message(GameObject go, string name, object value)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && b.enabled && Alive(b))
					Call(b, name, value);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool broadcast)
		{
			if (!Deliver(go, name, value, broadcast))
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static bool Deliver(GameObject go, string name, object value, bool broadcast)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && !b.destroyed)
						received |= Call(b, name, value);
			if (broadcast)
				foreach (Transform child in go.transform.children.ToArray())
					received |= Deliver(child.gameObject, name, value, true);
			return received;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Active())
				foreach (Component c in go.components)
					if (c is MonoBehaviour b && b.enabled && !b.destroyed)
						list.Add(b);
			return list;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Alive(b) && b.enabled)
					Call(b, message, null);
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			frameCount++;
			for (bool again = true; again;)
			{
				again = false;
				foreach (MonoBehaviour b in Behaviours())
					if (!b.started && b.awoken && Alive(b))
					{
						b.started = again = true;
						Call(b, "Start", null);
					}
			}
			Each("FixedUpdate");
			Physics.Step();
			Camera camera = Camera.main;
			if (camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, float.MaxValue))
				Message(hit.collider.gameObject, "OnMouseOver", null);
			Each("Update");
			double now = frameCount * (double)FixedStep + 1e-6;
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && !Alive(c.owner))
					c.done = true;
				else if (!c.done && c.resumeFrame <= frameCount && c.resumeAt <= now && (c.waitFor == null || c.waitFor.done))
					Advance(c);
			routines.RemoveAll(c => c.done);
			foreach (Invocation i in invocations.ToArray())
				if (!Alive(i.owner))
					invocations.Remove(i);
				else if (i.due <= now)
				{
					i.due += Math.Max(i.rate, FixedStep);
					Call(i.owner, i.method, null);
				}
			Each("LateUpdate");
			Each("OnGUI");
			Social.EndFrame();
			foreach (Object o in toDestroy.ToArray())
				if (o is GameObject go)
					Remove(go);
				else if (o is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			toDestroy.Clear();
			Input.EndFrame();
			if (pendingScene != null)
				LoadLevel(pendingScene);
		}
	}
}
