// Stand-in for Unity's plain components and assets (Animator, Animation, AudioSource, colliders, TextMesh,
// Light, Material, RenderSettings, TextAsset, NavMeshAgent): they hold state, and NavMeshAgent walks
// straight to its destination at its speed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		readonly HashSet<string> triggers = new HashSet<string>();
		public void SetInteger(string name, int value) => integers[name] = value;
		public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
		public void SetTrigger(string name) => triggers.Add(name);
		public bool GetBool(string name) => triggers.Contains(name);
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;

		public bool Play(string animation)
		{
			clip = new AnimationClip { name = animation };
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class Collider : Component { }

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string name, Color color) => colors[name] = color;
		public Color GetColor(string name) => colors.TryGetValue(name, out Color color) ? color : default;
	}

	public static class RenderSettings
	{
		public static Material skybox = new Material();
		public static Color ambientLight;
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public void Stop() => destination = null;

		void Update()
		{
			if (destination == null)
				return;
			float distance = Vector3.Distance(destination.Value, transform.position), step = speed * Time.deltaTime;
			transform.position = distance <= step ? destination.Value : transform.position + (destination.Value - transform.position) * (step / distance);
		}
	}
}
