using UnityEngine;
using System.Collections;

/// <summary>
/// Sends a NavMeshAgent to a fixed target a set delay after the level begins, if the enemy is still
/// alive.
/// </summary>
public class Sniper3DSetTargetAfterDelay : MonoBehaviour {
	
	public Transform target;
	public float delay = 1f;
	public float speed = 3.5f;
	
	IEnumerator Start () {

		// don't move until we've started 
		while (!Constants.BeginPressed)
			yield return null;

		// wait n seconds before moving
		yield return new WaitForSeconds(delay);
		if (GetComponent<EnemyScript>().IsAlive) {
			// tell nav agent to move
			NavMeshAgent self = GetComponent<NavMeshAgent>();
			self.speed = speed;
			self.SetDestination(target.position);
		}
	}
}
