using UnityEngine;

public class EnemyScript : MonoBehaviour {

	public static event System.Action OnEnemyExit;
	public static event System.Action OnEnemyKilled;
	public static event System.Action OnCivilianKilled;

	public bool IsAlive = true;
	public float behaviourStartDelay;
	public GameObject target;
	public float targetDistanceThreshold = 1f;
	public float health = 100f;
	public bool isCivilian;
	public bool isCop;

	public void setDamage (float damage, Vector3 hitPoint) {
		if (!IsAlive)
			return;
		health -= damage;
		if (health <= 0)
			Die ();
	}

	public void DieAfter (float seconds) {
		Invoke ("Die", seconds);
	}

	void Die () {
		if (!IsAlive)
			return;
		IsAlive = false;
		if (isCivilian) {
			Constants.CivillianWasCop = isCop;
			if (OnCivilianKilled != null)
				OnCivilianKilled ();
		} else {
			RENDALOR.g_enemyUnitsRemaining--;
			if (OnEnemyKilled != null)
				OnEnemyKilled ();
		}
	}

	public void OnStaticTargetReachedLocal () {
		if (OnEnemyExit != null)
			OnEnemyExit ();
	}
}
