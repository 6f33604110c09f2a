using UnityEngine;

public class Sniper3DGameplayMusic : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Plays this object's AudioSource as the level music.
		Methods.playMusic (audio);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
