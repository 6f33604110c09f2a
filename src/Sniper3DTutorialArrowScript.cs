using UnityEngine;

/// <summary>
/// Hides this tutorial arrow once its enemy dies.
/// </summary>
public class Sniper3DTutorialArrowScript : MonoBehaviour {

	public EnemyScript enemy;
 
	// Update is called once per frame
	void Update () {
		if (!enemy.IsAlive) {
			gameObject.SetActive(false);
		}
	}
 	
}
