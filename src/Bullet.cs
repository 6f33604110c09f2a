using UnityEngine;

public class Bullet : MonoBehaviour {

	public float speed = 100f;
	public float damage = 100f;

	public Bullet Spawn (Vector3 position, Quaternion rotation) {
		return Instantiate (this, position, rotation);
	}

	void Update () {
		transform.position += transform.rotation * Vector3.forward * speed * Time.deltaTime;
	}

	void OnTriggerEnter (Collider other) {
		EnemyScript enemy = other.GetComponent<EnemyScript> ();
		if (enemy == null)
			return;
		// Only this hit counts as the player's.
		Constants.IsKilledByPlayer = true;
		enemy.setDamage (damage, transform.position);
		Constants.IsKilledByPlayer = false;
		Destroy (gameObject);
	}
}
