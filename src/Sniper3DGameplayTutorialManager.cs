using UnityEngine;

public class Sniper3DGameplayTutorialManager : MonoBehaviour {

	public Sniper3DTutorialArrowScript Arrow;

	void Start () {
		Arrow.gameObject.SetActive (false);
	}

	public void ForceAim () {
		Arrow.gameObject.SetActive (true);
	}
}
