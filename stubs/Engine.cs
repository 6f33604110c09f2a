// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts call, run by Host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }
		public HideFlags hideFlags { get; set; }

		// Like Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null ? b.destroyed : b is null && a.destroyed);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object FindObjectOfType(Type type) =>
			Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

		public static void Destroy(Object obj) => Host.doomed.Add(obj);

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component part in source.components.Skip(1))
			{
				var clone = (Component)part.MemberwiseClone();
				if (clone is Behaviour behaviour)
					behaviour.awake = behaviour.started = false;
				copy.Attach(clone);
			}
			return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)components[0];
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Light light => GetComponent<Light>();

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			if (!value)
				foreach (Behaviour behaviour in GetComponentsInChildren<Behaviour>())
					if (behaviour.enabled)
						Host.Call(behaviour, "OnDisable");
			activeSelf = value;
			if (value)
				foreach (Behaviour behaviour in GetComponentsInChildren<Behaviour>())
					Host.Wake(behaviour);
		}

		internal Component Attach(Component part)
		{
			part.gameObject = this;
			components.Add(part);
			if (activeInHierarchy && part is Behaviour behaviour)
				Host.Wake(behaviour);
			return part;
		}

		public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() => Tree().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

		IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Host.Call(behaviour, methodName, value);
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
		public Animation animation => GetComponent<Animation>();
		public bool CompareTag(string tag) => gameObject.tag == tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		internal bool awake, started;
		bool on = true;
		internal bool running => on && !destroyed && gameObject.activeInHierarchy;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value)
					return;
				on = value;
				if (gameObject.activeInHierarchy)
					Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName) => Host.Call(this, methodName);
		public void StartCoroutine(IEnumerator routine) => Host.Start(this, null, routine);
		public void StopCoroutine(string methodName) => Host.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
	}

	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		// Like Unity, a new parent keeps the world position and rotation.
		public Transform parent
		{
			get => up;
			set
			{
				Vector3 at = position;
				Quaternion turn = rotation;
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
				position = at;
				rotation = turn;
			}
		}

		public Vector3 position
		{
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}

		public Quaternion rotation
		{
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
		}

		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}
}
