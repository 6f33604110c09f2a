using UnityEngine;

public class HudScript : MonoBehaviour {

	public TextMesh FailReasonText;
	public Transform LevelCompletePanel;
	public Transform LevelFailedPanel;

	public void SetFailReasonText (string text) {
		FailReasonText.text = text;
	}

	public void lvlComplete () {
		LevelCompletePanel.gameObject.SetActive (true);
		ServerPreference.AddCash (Constants.CashReward);
	}

	public void lvlFailed () {
		LevelFailedPanel.gameObject.SetActive (true);
	}

	// Sent by the Begin button.
	void OnBeginButtonPressed () {
		Constants.BeginPressed = true;
	}
}
