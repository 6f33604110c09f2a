using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene, with no saved preferences and the game's flags cleared.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Clear();
		PlayerPrefs.DeleteAll();
		Constants.BeginPressed = Constants.DontPause = Constants.IsKilledByPlayer = RENDALOR.gameplayOver = false;
		Constants.EventFlowString2 = "";
	}
}
