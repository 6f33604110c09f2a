/*
 * Shows one level's cash, energy, message and title on both an unlocked and a locked panel, then
 * activates exactly one of the two from the entry's IsLocked flag. LevelID is the 0-based index
 * into the level data. A click stores LevelID + 1 as the 1-based selected level and hands off to
 * Sniper3DLevelManager.
 */
using UnityEngine;

public class Sniper3DLevelWindow : MonoBehaviour {

	public TextMesh Cash1;
	public TextMesh Energy1;
	public TextMesh LevelMessage1;
	public TextMesh Title1;
	public Transform ActiveWindow;


	public TextMesh Cash2;
	public TextMesh Energy2;
	public TextMesh LevelMessage2;
	public TextMesh Title2;
	public Transform InActiveWindow;


	public int LevelID;

	public bool IsActive;
 
	public void SetWindow(Sniper3DLevelInfo levelInfo) {
		Cash1.text = Cash2.text = levelInfo._LevelData[LevelID].CashCost.ToString();
		Energy1.text =  Energy2.text = levelInfo._LevelData[LevelID].EnergyCost.ToString();
		// Both panels get the message after it passes through Constants.ResolveTextSize with 13.
		LevelMessage1.text =  LevelMessage2.text = Constants.ResolveTextSize(levelInfo._LevelData[LevelID].Message1, 13);
		Title1.text = Title2.text = levelInfo._LevelData[LevelID].Title;
		
		// IsLocked must already be set by Sniper3DLevelManager before this runs.
		if (levelInfo._LevelData[LevelID].IsLocked) {
			ActiveWindow.gameObject.SetActive(false);
			InActiveWindow.gameObject.SetActive(true);
			IsActive = false;
		}
		else{
			ActiveWindow.gameObject.SetActive(true);
			InActiveWindow.gameObject.SetActive(false);
			IsActive = true;
		}
 	}

	void OnLevelWindowClicked() {
		Constants.Selected_Level = LevelID + 1;
		FindObjectOfType<Sniper3DLevelManager> ().OnLevelWindowClicked ();
	}
 	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
