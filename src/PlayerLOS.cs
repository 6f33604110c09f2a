/*
 * Tracks spawn points near the player through trigger events: SpawnPoints colliders entering
 * beyond a distance threshold are added to the EnemySpawner, leaving ones are removed, and a
 * TutorialMarker entry forces the tutorial aim.
 */
using UnityEngine;
using System.Collections;

public class PlayerLOS : MonoBehaviour {

    private EnemySpawner _Spawner;
    private float _ThresholdDistance= 10;

    private IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        _Spawner = FindObjectOfType<EnemySpawner>();
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        // A spawn point 8 units away fails the 10-unit check and falls through to the tag test.
        if(other.GetComponent<SpawnPoints>() != null && 
            Vector3.Distance(other.transform.position, transform.position) > _ThresholdDistance &&
            _Spawner != null)
        {
            _Spawner.AddPoint(other);
        }
        else if(other.CompareTag("TutorialMarker"))
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceAim();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.GetComponent<SpawnPoints>() != null && _Spawner != null)
        {
            _Spawner.RemovePoint(other);
        }
    }
}
