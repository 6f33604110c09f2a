using UnityEngine;
using System.Collections;

/// <summary>
/// Counts enemies, runs the level timer, and ends the level on timeout, civilian kills or clearing
/// all enemies.
/// </summary>
public class Sniper3DEnemyHandler : MonoBehaviour {

	private EnemySpawner _Spawner;
	public int totalEnemies = 1;						// total number of enemies in this level.
	public float levelDuration = 60f;					// how long does this level last.
	public PlayerScript player;
	public HudScript hud;

	public bool isTimed;								// is there a time limit?

	public string FailureMessage;

	private IEnumerator Start () {

		// wait for all scripts to start first.
		yield return new WaitForEndOfFrame();

		_Spawner = FindObjectOfType<EnemySpawner>();

		// how many enemies in this level?	This gets decremented each time an enemy is killed
		RENDALOR.g_enemyUnitsRemaining = totalEnemies = _Spawner.GetComponentsInChildren<EnemySpecifications>().Length;
		
		Constants.BeginPressed = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (!Constants.BeginPressed)
			return;

		if (RENDALOR.gameplayOver)
			return;

		// The timer counts down even on untimed levels; it only ends play when isTimed is set.
		levelDuration -= Time.deltaTime;
		if (levelDuration <= 0 && isTimed) {
			ForceGameOver();
			hud.SetFailReasonText(FailureMessage);
		}
	}
	
	void OnEnable()
	{
		EnemyScript.OnEnemyExit += enemySuccessed;
		EnemyScript.OnEnemyKilled += enemyKilled;
		EnemyScript.OnCivilianKilled += civilianKilled;
	}
	
	void OnDisable()
	{
		EnemyScript.OnEnemyExit -= enemySuccessed;
		EnemyScript.OnEnemyKilled -= enemyKilled;
		EnemyScript.OnCivilianKilled -= civilianKilled;
	}

	void enemySuccessed() {
	}

	void civilianKilled() {

		if (Constants.IsKilledByPlayer) {
			if (Constants.CivillianWasCop) {
				hud.SetFailReasonText ("You killed a Cop");
			} else {
				hud.SetFailReasonText ("You killed a Civillian");
			}
		} else {
			hud.SetFailReasonText(FailureMessage);
		}
		// Reset so a later civilian death not caused by the player shows the level's own failure
		// message.
		Constants.IsKilledByPlayer = false;
		// Delayed one second so the fail reason is shown before the player dies.
		Invoke("ForceGameOver", 1.0f);
	}

	// this is for use from outside this object's scope
	public void GameOverExternalInterface() {		
		hud.SetFailReasonText(FailureMessage);
		Invoke ("ForceGameOver", 1.0f);
	}


	/// <summary>
	/// The game is lost by dealing the player overwhelming damage rather than a separate path.
	/// </summary>
	private void ForceGameOver () {
		player.setDamage(999999.0f);
		RENDALOR.gameplayOver = true;			// only thing stopping our update here
	}


	void enemyKilled () {
		// Completion on kills happens only in Infinite mode, once no enemy units remain.
		if (!RENDALOR.gameplayOver &&
		    _Spawner._GameMode != EnemySpawner.GameMode.Destination &&
		    _Spawner._GameMode == EnemySpawner.GameMode.Infinite &&
		    RENDALOR.g_enemyUnitsRemaining <= 0) {
			Invoke("OnLevelComplete", 3.0f);
 			// Set at once so further kills during the 3 second delay cannot schedule a second
 			// completion.
 			RENDALOR.gameplayOver = true;
		}
	}

	public void GameOver() {
		Invoke("OnLevelComplete", 3.0f);
		RENDALOR.gameplayOver = true;
	}
	
	public void OnLevelComplete() {
		player.hideGuns();
		PreferenceManager.setLevelNumber(Constants.Selected_Level);
	
		player.controlScript.enabled = false;
		hud.lvlComplete();
	}
}
