public class Sniper3DTutorialPreferenceManager {

	/// <summary>
	/// Level 1 is the tutorial, so it is done once any level has been completed.
	/// </summary>
	public static bool GetHasBeenThroughGamePlayTutorial () {
		return PreferenceManager.getLevelNumber () > 0;
	}
}
