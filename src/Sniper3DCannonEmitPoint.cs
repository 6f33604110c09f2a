using UnityEngine;

public class Sniper3DCannonEmitPoint : MonoBehaviour {



	public Transform BulletShell;

 	// Use this for initialization
	void Start () {
		BulletShell.position =   transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Moves the shell to this emit point; call again whenever the point moves.
	/// </summary>
	public void SetCannonEmitPoint(){
		BulletShell.position =   transform.position;
	}
}
