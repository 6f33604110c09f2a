using UnityEngine;

public class ModelAnimatorScript : MonoBehaviour {

	/// <summary>
	/// Plays the clip named after the state in lower case ("idle", "walk").
	/// </summary>
	public void PlayAnimation (Constants.AlienAnims anim, WrapMode mode) {
		animation.wrapMode = mode;
		animation.Play (anim.ToString ().ToLower ());
	}
}
