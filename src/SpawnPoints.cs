using UnityEngine;

/// <summary>
/// Marker component; PlayerLOS checks colliders for it to recognise enemy spawn points.
/// </summary>
public class SpawnPoints : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
