using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public SimpleSmoothMouseLook controlScript;
	public HudScript hud;
	public Transform[] guns;
	public float health = 100f;

	/// <summary>
	/// The player dies once, when health reaches 0, and the HUD shows the level failed.
	/// </summary>
	public void setDamage (float damage) {
		if (health <= 0)
			return;
		health -= damage;
		if (health <= 0)
			hud.lvlFailed ();
	}

	public void hideGuns () {
		foreach (Transform gun in guns)
			gun.gameObject.SetActive (false);
	}
}
