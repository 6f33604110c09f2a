using UnityEngine;

public class Constants {

	public static bool BeginPressed;
	public static bool DontPause;
	public static int Selected_Level;
	public static int CashReward;
	public static string Level_Message;
	public static int Level_XP;
	public static bool CurrentLevelRequiresSniper;
	public static int CURRENT_EPISODE = 0;
	public static string EventFlowString2 = "";
	public static bool IsKilledByPlayer;
	public static bool CivillianWasCop;

	public enum AlienAnims { IDLE, WALK }

	public static int getPlayerXp () {
		return ServerPreference.GetXP ();
	}

	/// <summary>
	/// Breaks the text at spaces into lines of at most lineLength characters; a longer word stays whole
	/// on its own line.
	/// </summary>
	public static string ResolveTextSize (string text, int lineLength) {
		string result = "";
		string line = "";
		foreach (string word in text.Split (new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)) {
			if (line.Length > 0 && line.Length + 1 + word.Length > lineLength) {
				result += line + "\n";
				line = word;
			} else {
				line = line.Length > 0 ? line + " " + word : word;
			}
		}
		return result + line;
	}

	public static void AppendIfContainsAndLog (ref string flow, string contains, string append) {
		if (flow.Contains (contains)) {
			flow += append;
		}
		Debug.Log (flow);
	}
}
