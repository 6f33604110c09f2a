using UnityEngine;

public class MainMenu : MonoBehaviour {

	void OnPlayButtonPressed () {
		RENDALOR.gameplayOver = false;
		Application.LoadLevel ("Gameplay");
	}
}
