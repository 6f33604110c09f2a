using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component holds no state or behaviour.
/// </summary>
public class PlayerSpecifications : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
