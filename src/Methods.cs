using UnityEngine;

public class Methods {

	public static void playMusic (AudioSource source) {
		source.loop = true;
		source.Play ();
	}
}
