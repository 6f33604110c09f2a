using UnityEngine;

public class PreferenceManager {

	public const string LEVEL_NUMBER = "LEVEL_NUMBER";

	/// <summary>
	/// The last level completed; 0 until one is.
	/// </summary>
	public static void setLevelNumber (int level)
	{
		PlayerPrefs.SetInt(LEVEL_NUMBER,level);
	}

	public static int getLevelNumber ()
	{
		return PlayerPrefs.GetInt(LEVEL_NUMBER,0);
	}
}
