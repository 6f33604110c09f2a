/*
 * Walks a NavMeshAgent through the children of WayPointInfo in order. It starts after
 * Constants.BeginPressed and InitialDelay, and halts the agent once Constants.DontPause becomes
 * true.
 */
using UnityEngine;
using System.Collections;

public class Sniper3DMoveAlongWaypoints : MonoBehaviour {
	 
	public Transform WayPointInfo;
	private Transform[] WayPoints;
	public float InitialDelay;
	public float ThresholdDistance;
	private NavMeshAgent Navigator;
	private bool IsMoving=true;
	// Use this for initialization
	void Start () {
		// Clears the shared start flag so the coroutine waits for a fresh begin.
		Constants.BeginPressed = false;
		// GetComponentsInChildren includes WayPointInfo's own transform at index 0, which is why
		// movement starts at index 1.
		WayPoints= WayPointInfo.GetComponentsInChildren<Transform>();
		 
		Navigator = GetComponent<NavMeshAgent>();
		StartCoroutine("StartMovement");
	}
	
	void Update()
	{
		if (Constants.DontPause) {
			if(IsMoving == true) {
				StopMovement();
				IsMoving = false;
			}
		}
	}
	
	private IEnumerator StartMovement(){
		while (!Constants.BeginPressed) {
			yield return null;
		}
		yield return new WaitForSeconds(InitialDelay);
		int currentTarget = 1;
		Navigator.SetDestination(WayPoints[currentTarget].position);
		// Polled every 0.25 seconds. A waypoint counts as reached within ThresholdDistance, and
		// the loop ends after the last one.
		while (currentTarget < WayPoints.Length) {
			if(Vector3.Distance(WayPoints[currentTarget].position, transform.position) < ThresholdDistance){
				 
				currentTarget++;
				if(currentTarget < WayPoints.Length)
				{
					Navigator.SetDestination(WayPoints[currentTarget].position);
				}
			}
			yield return new WaitForSeconds(0.25f);
		}
	}
	
	public void StopMovement(){
		StopCoroutine("StartMovement");
		Navigator.Stop();
	}
}
