/*
 * Checks enemy behaviours in built scenes by stepping time and reading positions, animation state
 * and EnemyScript's static events. Movement and timers wait for Constants.BeginPressed, so several
 * tests run the clock first with it false, then set it and measure from there. Chaser and Climber
 * build enemies with the components their behaviours need. Event handlers are removed after each
 * kill so later tests count nothing extra.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
	[Fact]
	public void WalkerFollowsItsWaypointsOnceBegunAndStopsOnDontPause()
	{
		Scenes.Gameplay();
		Transform walker = Object.FindObjectOfType<Sniper3DMoveAlongWaypoints>().transform;
		Host.Run(1);
		// Without BeginPressed the walker stays at its start, z 40.
		Assert.Equal(40f, walker.position.z);
		Constants.BeginPressed = true;
		Host.Run(6.5f);
		// After 6.5 s of walking it has reached z 20, 20 units on.
		Assert.Equal(20f, walker.position.z);

		// Rebuilds the scene so DontPause can be set on a walker that is already moving.
		Host.Clear();
		Scenes.Gameplay();
		walker = Object.FindObjectOfType<Sniper3DMoveAlongWaypoints>().transform;
		Host.Frame();
		Constants.BeginPressed = true;
		Host.Run(1);
		Constants.DontPause = true;
		Host.Frame();
		float stoppedAt = walker.position.z;
		Host.Run(1);
		Assert.InRange(stoppedAt, 35f, 37f);
		// One second of walking leaves it between z 37 and 35. Once DontPause is set it stays put
		// for a further second.
		Assert.Equal(stoppedAt, walker.position.z);
	}

	/// <summary>
	/// Builds an enemy at x on the ground plane that heads for target at speed 5 once its delay has
	/// passed.
	/// </summary>
	static EnemyScript Chaser(float x, Transform target)
	{
		EnemyScript enemy = Scenes.Enemy("Chaser", null, new Vector3(x, 0, 0));
		enemy.gameObject.AddComponent<NavMeshAgent>();
		var chase = enemy.gameObject.AddComponent<Sniper3DSetTargetAfterDelay>();
		chase.target = target;
		chase.speed = 5;
		return enemy;
	}

	[Fact]
	public void SetTargetSendsOnlyALiveEnemyAtItsSpeedAfterTheDelay()
	{
		Transform target = new GameObject("Target").transform;
		target.position = new Vector3(0, 0, 5);
		EnemyScript live = Chaser(0, target), dead = Chaser(0, target);
		dead.setDamage(100, Vector3.zero);
		Constants.BeginPressed = true;
		Host.Run(0.9f);
		Assert.Equal(0f, live.transform.position.z);
		Host.Run(1.2f);
		// Nothing moves in the first 0.9 s. By 2.1 s the live chaser stands on the target at z 5
		// and the dead one has not moved.
		Assert.Equal(5f, live.transform.position.z);
		Assert.Equal(0f, dead.transform.position.z);
	}

	[Fact]
	public void AutoDieKillsItsEnemyOnceAfterItsSeconds()
	{
		int killed = 0;
		System.Action count = () => killed++;
		EnemyScript.OnEnemyKilled += count;
		EnemyScript enemy = Scenes.Enemy("Runner", null, Vector3.zero);
		enemy.gameObject.AddComponent<Sniper3DAutoDieScript>().DieAfterSeconds = 2;
		// Set to 1 so the timed death can be seen bringing it to 0.
		RENDALOR.g_enemyUnitsRemaining = 1;
		// These 3 s pass before BeginPressed and do not count toward DieAfterSeconds.
		Host.Run(3);
		Constants.BeginPressed = true;
		Host.Run(1.9f);
		Assert.True(enemy.IsAlive);
		Host.Run(0.2f);
		// The extra hit after the 2 s mark must not add a kill: the event count stays 1 and the
		// remaining count stays 0.
		enemy.setDamage(100, Vector3.zero);
		EnemyScript.OnEnemyKilled -= count;
		Assert.False(enemy.IsAlive);
		Assert.Equal((0, 1), (RENDALOR.g_enemyUnitsRemaining, killed));
	}

	/// <summary>
	/// Builds a climber at the origin with a one-second behaviour delay, and sets BeginPressed
	/// itself.
	/// </summary>
	static EnemyScript Climber()
	{
		EnemyScript climber = Scenes.Enemy("Climber", null, Vector3.zero);
		climber.gameObject.AddComponent<Animation>();
		climber.gameObject.AddComponent<ModelAnimatorScript>();
		climber.gameObject.AddComponent<Sniper3DClimberZombie>();
		climber.behaviourStartDelay = 1;
		Constants.BeginPressed = true;
		return climber;
	}

	[Fact]
	public void ClimberClimbsStepsOverWalksToItsTargetAndKillsIt()
	{
		int civilians = 0, exits = 0;
		System.Action civilian = () => civilians++, exit = () => exits++;
		EnemyScript.OnCivilianKilled += civilian;
		EnemyScript.OnEnemyExit += exit;
		EnemyScript victim = Scenes.Enemy("Civilian", null, new Vector3(-1.31102f, 11.51858f, -12.1819f));
		victim.isCivilian = true;
		EnemyScript climber = Climber();
		climber.target = victim.gameObject;
		Host.Run(3.5f);
		// At 3.5 s it has climbed to about y 5.
		Assert.Equal(5f, climber.transform.position.y, 1);
		Host.Run(6);
		Assert.Equal(-5.1f, climber.transform.position.z, 1);
		Assert.Equal(("walk", WrapMode.Loop), (climber.animation.clip.name, climber.animation.wrapMode));
		// By 9.5 s it has crossed over and walks on the looping walk clip, near z -5.1, with its
		// capsule centre raised to 0.53.
		Assert.Equal(0.53f, ((CapsuleCollider)climber.collider).center.y);
		Assert.True(victim.IsAlive);
		Host.Run(4);
		EnemyScript.OnCivilianKilled -= civilian;
		EnemyScript.OnEnemyExit -= exit;
		Assert.False(victim.IsAlive);
		Assert.Equal("idle", climber.animation.clip.name);
		// By 13.5 s the civilian is dead and the climber idles. The civilian-killed and exit
		// events have each fired once.
		Assert.Equal((1, 1), (civilians, exits));
	}

	[Fact]
	public void ClimberShotWhileClimbingDropsBackToItsStart()
	{
		EnemyScript climber = Climber();
		climber.target = climber.gameObject;
		Host.Run(3);
		Assert.True(climber.transform.position.y > 3);
		climber.setDamage(100, Vector3.zero);
		Host.Run(1.5f);
		// Shot above y 3 while climbing, it is back at y 0 within 1.5 s.
		Assert.Equal(0f, climber.transform.position.y);
	}

	[Fact]
	public void ZombieAnimationsSetTriggersAndTransitionsUntilDie()
	{
		var zombie = Scenes.Add<Animator>("Zombie", null).gameObject.AddComponent<ZombieAnimationHandler>();
		Animator animator = zombie.GetComponent<Animator>();
		Host.Frame();
		zombie.playAnimation(ZombieAnimationHandler.AnimState.Running, WrapMode.Loop);
		Assert.Equal((true, 3), (animator.GetBool("Run"), animator.GetInteger("StateTransition")));
		zombie.playAnimation(ZombieAnimationHandler.AnimState.FallToFace, WrapMode.Once);
		Assert.Equal((true, 100), (animator.GetBool("Die"), animator.GetInteger("StateTransition")));
		zombie.playAnimation(ZombieAnimationHandler.AnimState.Hit, WrapMode.Once);
		Assert.Equal((true, 4), (animator.GetBool("Hit"), animator.GetInteger("StateTransition")));
		zombie.playAnimation(ZombieAnimationHandler.AnimState.Die, WrapMode.Once);
		zombie.playAnimation(ZombieAnimationHandler.AnimState.Attack, WrapMode.Loop);
		// Running, FallToFace and Hit each set their bool and set StateTransition to 3, 100 and 4.
		// After Die has played, Attack leaves its bool false and StateTransition at 2.
		Assert.Equal((false, 2), (animator.GetBool("Attack"), animator.GetInteger("StateTransition")));
	}
}
