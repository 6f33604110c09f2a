/*
 * Drives an enemy that waits for the game to begin and for its EnemyScript start delay, climbs
 * straight up by climbHeight, steps over a wall, then walks to its target and damages it on
 * arrival. Control passes along LeanTween completion callbacks: the climb tween calls ReachedTop,
 * that tween calls StartMovingToTarget, and that starts the behaviour coroutine. Start keeps
 * waiting while the enemy lives or Constants.DontPause is set. After that it cancels all tweens
 * and, only if still climbing, slides back to startPos.
 */
using UnityEngine;
using System.Collections;

public class Sniper3DClimberZombie : MonoBehaviour {
	
	public float climbHeight = 10f;
	public float climbSpeed = 2f;

	private Vector3 startPos;
	private ModelAnimatorScript anim;
	private bool isClimbing;
	
	// Use this for initialization
	IEnumerator Start () {
		
		EnemyScript e = GetComponent<EnemyScript> ();
		// wait for game to start
		while (!Constants.BeginPressed)
			yield return null;
		
		// wait for our behaviour delay
		yield return new WaitForSeconds(e.behaviourStartDelay);
		
		anim = GetComponent<ModelAnimatorScript> ();

		// setup our initial values
		startPos = transform.position;

		// start climbing from startPos to startPos + climb height
		LeanTween.moveLocalY(gameObject, transform.localPosition.y + climbHeight, climbHeight/climbSpeed)
			.setEase(LeanTweenType.linear)
			.setOnComplete(ReachedTop);
		
		// The climb above lasts climbHeight/climbSpeed seconds, which is 10/2 = 5 with the
		// defaults. isClimbing stays true until ReachedTop clears it, and it decides whether a
		// death sends the body back to startPos.
		isClimbing = true;
		
		while (e.IsAlive || Constants.DontPause)
			yield return null;
		
		LeanTween.cancel (gameObject);
		if (isClimbing)
			LeanTween.move(gameObject, startPos, 1.3f);
	}

	void ReachedTop()
	{
		// Cleared before the wall-step tween, so an enemy that dies from here on stays where it is
		// rather than returning to startPos.
		isClimbing = false;
		
		// move collider to torso.
		((CapsuleCollider)collider).center = new Vector3(0f, 0.53f, -0.01f);
		
		// climb over wall
		LeanTween.moveLocal (gameObject, new Vector3 (transform.localPosition.x - 1.31102f, transform.localPosition.y + 1.51858f, transform.localPosition.z - 2.1819f), 2f)
			.setOnComplete (StartMovingToTarget)
			.setEase (LeanTweenType.linear);
	}

	void StartMovingToTarget()
	{
		StartCoroutine ("behaviour");
	}
	
	IEnumerator behaviour ()
	{
		EnemyScript e = GetComponent<EnemyScript> ();
		
		// move to target until within targetDistanceThreshold
		Vector3 tar = e.target.transform.position;
		
		transform.LookAt(new Vector3(tar.x, transform.position.y, tar.z));
		
		anim.PlayAnimation (Constants.AlienAnims.WALK, WrapMode.Loop);
		// Horizontal travel time uses the full 3D distance at climbSpeed, while the height is
		// matched within 0.25 seconds.
		float duration = Vector3.Distance (transform.position, e.target.transform.position) / climbSpeed;
		LeanTween.moveX (gameObject, tar.x, duration).setEase(LeanTweenType.linear);
		LeanTween.moveZ (gameObject, tar.z, duration).setEase(LeanTweenType.linear);
		LeanTween.moveY (gameObject, tar.y, 0.25f).setEase(LeanTweenType.linear);
		
		while (e.IsAlive)
		{
			// Checked each frame against the target's live position, while the tweens aim at the
			// position captured when walking began.
			if (Vector3.Distance (transform.position, e.target.transform.position) <=
			   e.targetDistanceThreshold)
			{
				LeanTween.cancel(gameObject);
				anim.PlayAnimation (Constants.AlienAnims.IDLE, WrapMode.Loop);
				EnemyScript en = e.target.GetComponent<EnemyScript> ();
				if (en != null && en.IsAlive)
					en.setDamage (1000f, e.target.transform.position);
				
				// Breaking out stops the per-frame check, so the damage and the arrival notice
				// happen once.
				e.OnStaticTargetReachedLocal();
				break;
			}
			
			yield return null;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
