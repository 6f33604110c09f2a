using UnityEngine;

/// <summary>
/// Marker component; Sniper3DEnemyHandler counts these under the EnemySpawner to know the level's enemies.
/// </summary>
public class EnemySpecifications : MonoBehaviour {
}
