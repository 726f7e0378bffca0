// Stand-in for the engine's player loop (UnityEngine): runs the scene frame by frame at a fixed
// 60 frames a second of game time, with the script messages, coroutines, repeated invokes, 2D
// triggers, rigid body motion, the pointer and end-of-frame destruction. The start and the tests
// load a scene with Load, feed input with Press, Move, Release and Hold, and advance with Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame takes the same game time, unlike Unity, whose deltaTime follows real frame
		/// time.
		/// </summary>
		public const float FrameTime = 1f / 60;
		public static readonly List<string> errors = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Action> nextFrame = new List<Action>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool loading;
		static int frame;

		public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy);

		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			nextFrame.Clear();
			touching.Clear();
			errors.Clear();
			PlayerPrefs.values.Clear();
			Time.timeScale = 1;
			Time.now = 0;
			AudioListener.volume = 1;
			Input.EndFrame();
		}

		// Builds a scene with every object marked active before any Awake runs, as a loaded scene is.
		public static void Load(Action build)
		{
			loading = true;
			build();
			loading = false;
			foreach (GameObject root in objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToList())
				Activate(root);
		}

		// Keeps an object out of the scene, as a prefab is, until it is instantiated.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		public static void Press(Vector2 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.buttonDown = true;
		}

		public static void Move(Vector2 screenPoint) => Input.mousePosition = screenPoint;
		public static void Release() => Input.buttonUp = true;
		public static void Hold(KeyCode key) => Input.keys.Add(key);

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Step();
		}

		public static void Step()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (Action action in nextFrame.ToList())
			{
				nextFrame.Remove(action);
				action();
			}
			foreach (MonoBehaviour m in Scripts().Where(m => !m.started))
			{
				m.started = true;
				Call(m, "Start");
			}
			Physics();
			if (Input.buttonDown) Pointer();
			foreach (MonoBehaviour m in Scripts().Where(m => m.started)) Call(m, "Update");
			foreach (Invocation inv in invokes.ToList().Where(i => Live(i.owner) && Time.now >= i.due))
			{
				inv.due += inv.rate;
				Call(inv.owner, inv.method);
			}
			foreach (Coroutine c in routines.ToList())
			{
				if (c.stopped || !c.owner.gameObject.activeInHierarchy) routines.Remove(c);
				else if (c.frame < frame && Time.now >= c.resumeAt && !Resume(c)) routines.Remove(c);
			}
			foreach (MonoBehaviour m in Scripts()) Call(m, "LateUpdate");
			foreach (AudioSource a in Objects.SelectMany(o => o.components.OfType<AudioSource>()).Where(a => a.isPlaying))
			{
				a.played += FrameTime;
				if (!a.loop && a.played >= a.clip.length) a.Stop();
			}
			foreach (Object o in doomed.ToList()) Kill(o);
			doomed.Clear();
			Input.EndFrame();
		}

		static List<MonoBehaviour> Scripts() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();

		static bool Live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

		internal static MethodInfo Method(Type type, string name, int parameters = 0)
		{
			if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
			for (Type t = type; t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[(type, name, parameters)] = found;
		}

		internal static bool Call(MonoBehaviour m, string name, params object[] args)
		{
			MethodInfo method = Method(m.GetType(), name, args.Length);
			if (method == null || m.destroyed) return false;
			try
			{
				method.Invoke(m, args);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException);
			}
			return true;
		}

		static void Error(Exception e)
		{
			string line = e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			errors.Add(line);
			Console.WriteLine("Error: " + line);
		}

		internal static void Awaken(MonoBehaviour m)
		{
			if (loading) return;
			if (!m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake");
			}
			if (m.enabled && Live(m)) Call(m, "OnEnable");
		}

		internal static void Activate(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (GameObject o in go.Hierarchy().Where(o => o.activeInHierarchy).ToList())
				foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToList()) Awaken(m);
		}

		internal static void Deactivate(GameObject go)
		{
			List<GameObject> was = go.Hierarchy().Where(o => o.activeInHierarchy).ToList();
			go.activeSelf = false;
			Disable(was);
		}

		static void Disable(List<GameObject> was)
		{
			foreach (MonoBehaviour m in was.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList())
				Call(m, "OnDisable");
			StopCoroutines(c => was.Contains(c.owner.gameObject));
		}

		internal static Coroutine Start(Coroutine c)
		{
			if (!Live(c.owner)) throw new InvalidOperationException("Coroutine couldn't be started because " + c.owner.name + " is inactive");
			if (Resume(c)) routines.Add(c);
			return c;
		}

		static bool Resume(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext() || c.stopped) return false;
			}
			catch (Exception e)
			{
				Error(e);
				return false;
			}
			c.frame = frame;
			// Only WaitForSeconds delays a coroutine. Any other yielded value, including another
			// coroutine, resumes it next frame, unlike Unity, which waits for a yielded coroutine
			// to finish.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
			return true;
		}

		internal static void StopCoroutines(Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in routines.Where(which).ToList())
			{
				c.stopped = true;
				routines.Remove(c);
			}
		}

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float rate;
			public double due;
		}

		internal static void InvokeRepeating(MonoBehaviour m, string method, float time, float rate) =>
			invokes.Add(new Invocation { owner = m, method = method, rate = rate, due = Time.now + time });

		internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			// Copies every instance field not marked NonSerialized, private ones included, unlike
			// Unity's Instantiate, which copies only serialized fields.
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component))
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			Activate(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parentTransform = parent;
			parent?.children.Add(go.transform);
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component k = (Component)Activator.CreateInstance(c.GetType());
				go.Attach(k);
				map[c] = k;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		// Points references into the copied hierarchy at the copies; arrays and lists are copied.
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array a)
			{
				Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
				return arr;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) l.Add(Remap(item, map));
				return l;
			}
			return value;
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !doomed.Contains(obj)) doomed.Add(obj);
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is Component c)
			{
				// A destroyed component gets no OnDisable or OnDestroy call, unlike in Unity.
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = (GameObject)obj;
			List<GameObject> all = go.Hierarchy().ToList();
			// A destroyed object's scripts get OnDisable but never OnDestroy, unlike in Unity.
			Disable(all.Where(o => o.activeInHierarchy).ToList());
			go.transform.parentTransform?.children.Remove(go.transform);
			foreach (GameObject o in all)
			{
				o.destroyed = true;
				o.components.ForEach(k => k.destroyed = true);
				objects.Remove(o);
			}
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		static IEnumerable<BoxCollider2D> Colliders() => Objects.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(b => b.enabled);

		static void Physics()
		{
			foreach (Rigidbody2D body in Objects.SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			List<BoxCollider2D> all = Colliders().ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			// Every overlap counts as a trigger, and only OnTriggerEnter2D is sent, never stay,
			// exit or collision messages. Bodies pass through one another, unlike Unity, where
			// colliders that are not triggers collide.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].GetComponent<Rigidbody2D>() != null || all[j].GetComponent<Rigidbody2D>() != null) && all[i].Overlaps(all[j]))
						now.Add((all[i], all[j]));
			HashSet<(Collider2D, Collider2D)> entered = new HashSet<(Collider2D, Collider2D)>(now.Except(touching));
			touching = now;
			foreach ((Collider2D a, Collider2D b) in entered)
			{
				Trigger(a, b);
				Trigger(b, a);
			}
		}

		static void Trigger(Collider2D self, Collider2D other)
		{
			if (!Live(self) || !Live(other)) return;
			foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnTriggerEnter2D", other);
		}

		// Sends OnMouseDown to the foremost object under the pointer with an enabled collider.
		static void Pointer()
		{
			Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			BoxCollider2D hit = Colliders().Where(b => b.Contains(point)).OrderBy(b => b.transform.position.z).FirstOrDefault();
			if (hit == null) return;
			foreach (MonoBehaviour m in hit.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnMouseDown");
		}
	}
}
