public class RENDALOR {

	public static int g_enemyUnitsRemaining;
	public static bool gameplayOver;
	public static LevelData currentLevelData;
}
