/*
 * Stand-in for the Unity engine: Object, GameObject, Component, Transform, Behaviour and
 * MonoBehaviour, with the lookups, messages, coroutines and Invoke calls the scripts use.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] string objectName = "";
		[NonSerialized] internal bool destroyed;

		public virtual string name
		{
			get => objectName;
			set => objectName = value;
		}

		/// <summary>As in Unity, a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

		public static Object Instantiate(Object original) => Engine.Instantiate(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation);
		public static void Destroy(Object obj) => Engine.Destroy(obj);
		public static void DontDestroyOnLoad(Object obj) => Engine.Root(obj).keepOnLoad = true;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool inScene;
		internal bool keepOnLoad;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (inScene)
				Engine.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is sent, and an object first activated
		/// here is never given Awake, so Step never starts its behaviours, unlike Unity, which
		/// wakes it on its first activation.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (inScene && !Engine.loading && activeInHierarchy)
				Engine.Awake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Itself first, then its active children, depth first.</summary>
		public Component GetComponentInChildren(Type type)
		{
			// The object itself is searched even while inactive, unlike Unity, which returns a
			// component only from an active object unless inactive ones are asked for.
			Component c = GetComponent(type);
			if (c != null)
				return c;
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf && (c = child.gameObject.GetComponentInChildren(type)) != null)
					return c;
			return null;
		}

		public void SendMessage(string methodName, object value = null) => Engine.SendMessage(this, methodName, value, false);
		public void BroadcastMessage(string methodName, object value = null) => Engine.SendMessage(this, methodName, value, true);

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public GUIText guiText => GetComponent<GUIText>();
		public Camera camera => GetComponent<Camera>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();

		/// <summary>Active objects in the scene only, as in Unity.</summary>
		public static GameObject Find(string name) => Engine.FindActive(go => go.name == name);
		public static GameObject FindWithTag(string tag) => Engine.FindActive(go => go.tag == tag);
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject gameObjectRef;

		public GameObject gameObject
		{
			get => gameObjectRef;
			internal set => gameObjectRef = value;
		}

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
		public void BroadcastMessage(string methodName, object value = null) => gameObject.BroadcastMessage(methodName, value);

		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
		public GUIText guiText => gameObject.guiText;
		public Camera camera => gameObject.camera;
		public ParticleSystem particleSystem => gameObject.particleSystem;
		public Animation animation => gameObject.animation;
		public Collider collider => gameObject.collider;
	}

	/// <summary>
	/// Position is kept relative to the parent (translation only: the parent's rotation and scale
	/// are not applied to children).
	/// </summary>
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		[NonSerialized] Transform parentRef;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentRef == null ? localPosition : parentRef.position + localPosition;
			set => localPosition = parentRef == null ? value : value - parentRef.position;
		}

		/// <summary>Keeps the world position, as Unity's parent setter does; a prefab's parts stay out of the scene.</summary>
		public Transform parent
		{
			get => parentRef;
			set
			{
				Vector3 world = position;
				parentRef?.children.Remove(this);
				parentRef = value;
				value?.children.Add(this);
				position = world;
				if (value != null && !value.gameObject.inScene && gameObject.inScene)
					Engine.Unplace(gameObject);
			}
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		/// <summary>
		/// Adds to localPosition along world axes, with the rotation ignored, unlike Unity's
		/// default Translate, which moves along the object's own rotated axes.
		/// </summary>
		public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);

		/// <summary>Turns about z so that the angle points from this position toward the point.</summary>
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			// worldUp is ignored, and the angle set about z aims the object's x axis, whereas
			// Unity's LookAt turns the forward z axis toward the point.
			rotation = Quaternion.Euler(0f, 0f, (float)Math.Atan2(d.y, d.x) * Mathf.Rad2Deg);
		}
	}

	public class Behaviour : Component
	{
		[NonSerialized] public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopAllCoroutines() => Engine.StopCoroutines(this);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Invoke(this, methodName, time, repeatRate);
	}
}
