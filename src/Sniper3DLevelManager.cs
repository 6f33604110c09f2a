/*
 * Runs a level-selection screen. It unlocks each level whose MinimumXP the player's XP reaches,
 * fills every child Sniper3DLevelWindow from the shared level data, and scrolls the content strip
 * toward the latest unlocked level. Selecting a level, through the play button or a window click
 * passed via Constants.Selected_Level, copies that level's reward, message and XP into Constants,
 * loads the episode's level data and asks MainMenu to start play. Level numbers here are 1-based
 * while the data array is 0-based, so lookups subtract one.
 */
using UnityEngine;

public class Sniper3DLevelManager : MonoBehaviour {

	public Sniper3DLevelInfo _LevelInfo;
	public Transform LockScreen;
	public TextMesh Title;
	public TextMesh EnergyCost;
	public TextMesh CashCost;
	public TextMesh Message1;
	public TextMesh Message2;
	public MainMenu MenuScript;
	public AnimateTweenUsingPositionArray IAPScreen;
	public Transform StartDisabled;
	public Transform StartActive;
	public Transform StartPanel;


	public Transform [] RecommendedSniperModels;
	public Transform [] SelectedSniperModels;
	public Transform GunsModelCamera;

	public Transform PromoTag;
	public TextMesh RecommendedTitle;
	public TextMesh RecommendedDamage;
	public TextMesh RecommendedStability;
	public TextMesh RecommendedZoom;
	public TextMesh RecommendedClipSize;
	public Transform RecommendedGoldIcon;
	public Transform RecommendedCashIcon;
	public TextMesh RecommendedPrice;
	public Transform RecommendedGunAsset;
	public Transform RecommendedBuyPanel;
	public Transform RecommendedEquippedTag;
	public Transform RecommendedEquipButton;
	
	public TextMesh EquippedTitle;
	public TextMesh EquippedDamage;
	public TextMesh EquippedStability;
	public TextMesh EquippedZoom;
	public TextMesh EquippedClipSize;
	public Transform EquippedGunAsset;
	public Transform EquippedBuyPanel;
	public Transform EquippedEquippedTag;
	public Transform EquippedEquipButton;

	public Transform NextButton;
	public Transform PreviousButton;

	private int SelectedGunID;
	private int OtherGunID;

	private int CurrentLevel;

	private bool IsStart;

	private Sniper3DLevelWindow[] windows;
	public Transform ContentWindow;  

	 
	
	// Use this for initialization
	void Start () {
		IsStart = true;
		CurrentLevel = GetLatestLevel();
		int current_xp = Constants.getPlayerXp();

		// Unlock state is written into the shared _LevelInfo entries, which SetWindow reads below,
		// so this loop must run before the windows are filled.
		for (int requirementIndex = 0; requirementIndex < _LevelInfo._LevelData.Length; requirementIndex++)
		{
			if (current_xp >= _LevelInfo._LevelData[requirementIndex].MinimumXP)
			{
				_LevelInfo._LevelData[requirementIndex].IsLocked = false;
			}
			else{
				_LevelInfo._LevelData[requirementIndex].IsLocked = true;
			}
		}

		// Each window slot is 250 units wide. From level 3 on, the strip shifts left by
		// (CurrentLevel - 3) * 250, so level 5 moves it 500 units.
		if (CurrentLevel >= 3) {
			ContentWindow.localPosition += (Vector3.left * (CurrentLevel - 3) * 250);
		}


		windows = GetComponentsInChildren<Sniper3DLevelWindow> ();
		foreach (Sniper3DLevelWindow window in windows) {
			window.SetWindow(_LevelInfo);
		}

		if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial ()) {
			DisableTutorial ();
		}
	}

	// call this from outside to tween the camera to our current level.
	public void ScrollToCurrent() {

		// Unlike Start, this resets x to 0 before shifting, so repeated calls don't add up. It
		// also shifts 50 units further, so level 5 ends at x = -550.
		if (CurrentLevel >= 3) {
			ContentWindow.localPosition  = new Vector3(0f, ContentWindow.localPosition.y, ContentWindow.localPosition.z);
			ContentWindow.localPosition += (Vector3.left * ((CurrentLevel - 3) * 250f + 50f));
		}
	}

	public void AvoidLockedLevelShow()
	{  
		// A selection above the highest unlocked level is pulled back down to it before the event
		// string is logged.
		if (CurrentLevel > GetLatestLevel ()) {
			CurrentLevel = GetLatestLevel ();
		}
		 
		Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2, ":Missions" + (CurrentLevel - 1), ":Play");
	}  

	public int ReturnLevelForGA()
	{
		return CurrentLevel-1;
	}
	
 	// Update is called once per frame
	void Update () {
	}


	void OnPlayButtonPressed()
	{
		CurrentLevel = GetLatestLevel();
		Constants.Selected_Level = CurrentLevel;

		// The play button always picks the latest unlocked level, not the last window clicked.
		LevelSelected(_LevelInfo._LevelData[CurrentLevel-1]);
	}

	public void OnLevelWindowClicked() {
		CurrentLevel = Constants.Selected_Level;
		LevelSelected (_LevelInfo._LevelData [CurrentLevel - 1]);
	}

	public void LevelSelected(Sniper3DLevelData data)
	{
		Constants.CashReward = data.CashCost;
  
		Constants.Level_Message = data.Message1;
		Constants.Level_XP = data.MinimumXP;
		Constants.Selected_Level = CurrentLevel;

		Constants.CurrentLevelRequiresSniper = true;

		// setup our level to load from the xml data
		RENDALOR.currentLevelData = LevelDataLoader.Instance.getLevelData (Constants.CURRENT_EPISODE, CurrentLevel - 1);
 
		// Start gameplay.
		FindObjectOfType<MainMenu> ().SendMessage ("OnPlayButtonPressed");
	}

	/// <summary>
	/// This overload takes a 0-based array index but still records CurrentLevel as the selected
	/// level. It neither loads level data nor starts play.
	/// </summary>
	public void LevelSelected(int index)
	{
		Sniper3DLevelData data = _LevelInfo._LevelData[index];
		Constants.CashReward = data.CashCost;

		Constants.Level_Message = data.Message1;
		Constants.Level_XP = data.MinimumXP;
		Constants.Selected_Level = CurrentLevel;
		Constants.CurrentLevelRequiresSniper = true;
 	}

	public void SetLatestLevel()
	{
		CurrentLevel = GetLatestLevel();
	}

	private int GetLatestLevel()
	{
		// Until the gameplay tutorial has been completed, only level 1 is offered.
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial ()) {
			return 1;
		}
		int current_xp = Constants.getPlayerXp();
		int latestLevel = 0;
		// Keeps the last index whose MinimumXP is met, not the count of unlocked levels. With
		// thresholds 0, 100, 50 and 60 XP the result is 3. If no level is met, it returns 0.
		for (int requirementIndex = 0; requirementIndex < _LevelInfo._LevelData.Length; requirementIndex++)
		{
			if (current_xp >= _LevelInfo._LevelData[requirementIndex].MinimumXP)
			{
				latestLevel = requirementIndex+1;
			}
		}
		return latestLevel;
	}

	/// <summary>
	/// Hides the window for data entry 0 and shifts the strip one slot left to close the gap. Start
	/// calls this only once the tutorial has been completed.
	/// </summary>
	private void DisableTutorial() {
		foreach (Sniper3DLevelWindow window in windows) {
			if (window.LevelID == 0) {
				window.gameObject.SetActive(false);
				ContentWindow.localPosition += (Vector3.left * 250);
				break;
			}
		}
	}

}
