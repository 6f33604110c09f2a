// Stand-in for the LeanTween tweening library: linear moves of a GameObject's position over time, advanced
// each frame by a hidden MonoBehaviour; each calls its completion once.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { linear }

public class LTDescr
{
	internal GameObject target;
	internal bool local;
	internal int axis;
	internal Vector3 from, to;
	internal float time, elapsed;
	internal System.Action done;

	public LTDescr setEase(LeanTweenType easeType) => this;

	public LTDescr setOnComplete(System.Action onComplete)
	{
		done = onComplete;
		return this;
	}

	// Moves the target to where the tween is after dt more seconds; true once it has arrived.
	internal bool Step(float dt)
	{
		elapsed += dt;
		float t = Mathf.Clamp(elapsed / time, 0, 1);
		Vector3 value = from + (to - from) * t, at = local ? target.transform.localPosition : target.transform.position;
		if (axis == 0) at.x = value.x; else if (axis == 1) at.y = value.y; else if (axis == 2) at.z = value.z; else at = value;
		if (local)
			target.transform.localPosition = at;
		else
			target.transform.position = at;
		return t >= 1;
	}
}

public static class LeanTween
{
	class Runner : MonoBehaviour
	{
		void Update()
		{
			foreach (LTDescr tween in tweens.ToList())
				if (!tweens.Contains(tween))
					continue;
				else if (tween.target == null)
					tweens.Remove(tween);
				else if (tween.Step(Time.deltaTime))
				{
					tweens.Remove(tween);
					tween.done?.Invoke();
				}
		}
	}

	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static Runner runner;

	// axis: 0, 1 or 2 moves only x, y or z; -1 moves all three.
	static LTDescr Add(GameObject target, bool local, int axis, Vector3 to, float time)
	{
		if (runner == null)
		{
			tweens.Clear();
			var holder = new GameObject("LeanTween") { hideFlags = HideFlags.HideAndDontSave };
			Object.DontDestroyOnLoad(holder);
			runner = holder.AddComponent<Runner>();
		}
		var tween = new LTDescr { target = target, local = local, axis = axis, to = to, time = time };
		tween.from = local ? target.transform.localPosition : target.transform.position;
		tweens.Add(tween);
		return tween;
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) => Add(gameObject, true, 1, new Vector3(0, to, 0), time);
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) => Add(gameObject, true, -1, to, time);
	public static LTDescr move(GameObject gameObject, Vector3 to, float time) => Add(gameObject, false, -1, to, time);
	public static LTDescr moveX(GameObject gameObject, float to, float time) => Add(gameObject, false, 0, new Vector3(to, 0, 0), time);
	public static LTDescr moveY(GameObject gameObject, float to, float time) => Add(gameObject, false, 1, new Vector3(0, to, 0), time);
	public static LTDescr moveZ(GameObject gameObject, float to, float time) => Add(gameObject, false, 2, new Vector3(0, 0, to), time);
	public static void cancel(GameObject gameObject) => tweens.RemoveAll(tween => tween.target == gameObject);
}
