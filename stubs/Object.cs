// Stand-in for the engine's object model (UnityEngine): objects, game objects, components,
// transforms and scripts. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Engine.Destroy(obj);
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string can be set as a tag here, such as the digit tags Controls gives kicked balls;
		/// Unity throws when a tag is not defined in the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal bool prefab;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Compares the whole name only; Unity's Find also takes a path through the hierarchy
		/// separated by slashes.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			if (value) { activeSelf = true; Engine.Activate(this); }
			else Engine.Deactivate(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (activeInHierarchy && c is MonoBehaviour m) Engine.Awaken(m);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(m, methodName);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

		internal IEnumerable<GameObject> Hierarchy() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Hierarchy()));
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() => owner.GetComponent<T>();
		public void SendMessage(string methodName) => owner.SendMessage(methodName);
		public AudioSource audio => GetComponent<AudioSource>();

		public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.Hierarchy()
			.Where(o => includeInactive || o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 p = parent == null ? Vector3.one : parent.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (parent == null) return localPosition;
				Vector3 s = parent.lossyScale;
				return parent.position + parent.rotation * new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
			}
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 s = parent.lossyScale;
				Vector3 l = parent.rotation.inverse * (value - parent.position);
				localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.inverse * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Transform parent
		{
			get { return parentTransform; }
			// Keeps the world position and rotation across the change but not the world scale, so
			// a new parent's scale rescales the child; Unity's parent setter keeps the world scale
			// too.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy && this is MonoBehaviour m) Engine.Call(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal string methodName;
		internal MonoBehaviour owner;
		internal double resumeAt;
		internal int frame;
		internal bool stopped;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(new Coroutine { routine = routine, owner = this });

		public Coroutine StartCoroutine(string methodName) =>
			Engine.Start(new Coroutine { routine = (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), owner = this, methodName = methodName });

		public void StopCoroutine(string methodName) => Engine.StopCoroutines(c => c.owner == (object)this && c.methodName == methodName);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.InvokeRepeating(this, methodName, time, repeatRate);
	}
}
