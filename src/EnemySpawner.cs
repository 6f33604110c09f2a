using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the level's enemies as children and the spawn points that PlayerLOS finds in view.
/// </summary>
public class EnemySpawner : MonoBehaviour {

	public enum GameMode { Infinite, Destination }

	public GameMode _GameMode;
	public List<Collider> _SpawnPoints = new List<Collider> ();

	public void AddPoint (Collider point) {
		if (!_SpawnPoints.Contains (point)) {
			_SpawnPoints.Add (point);
		}
	}

	public void RemovePoint (Collider point) {
		_SpawnPoints.Remove (point);
	}
}
