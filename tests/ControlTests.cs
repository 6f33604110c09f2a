/*
 * Checks the player's controls and the scene dressing. Each test builds objects through Scenes,
 * advances time with Host.Frame or Host.Run, feeds input through Input and then reads the
 * components that result. Bullets are found with FindObjectOfType, so a test removes or looks for
 * them between runs.
 */
using UnityEngine;
using Xunit;

public class ControlTests : SceneTest
{
	[Fact]
	public void MouseLookTurnsClampedAndFiresABulletAtMostEveryHalfSecond()
	{
		Sniper3DEnemyHandler handler = Scenes.Gameplay();
		Host.Frame();
		Input.SetMouseButton(0, true);
		Host.Frame();
		// Removes the bullet fired on the first held frame. None appears in the next 0.4 s but one
		// does by 0.6 s, so the fire interval lies between those two times.
		Object.Destroy(Object.FindObjectOfType<Bullet>().gameObject);
		Host.Run(0.4f);
		Assert.Null(Object.FindObjectOfType<Bullet>());
		Host.Run(0.2f);
		Bullet bullet = Object.FindObjectOfType<Bullet>();
		Assert.True(bullet.transform.position.z > 1);
		Input.SetMouseButton(0, false);

		bool byPlayer = false;
		// The flag is read inside the kill event because the assert below expects it to be false
		// again once the hit has been handled.
		System.Action killed = () => byPlayer = Constants.IsKilledByPlayer;
		EnemyScript.OnEnemyKilled += killed;
		EnemyScript walker = Object.FindObjectOfType<Sniper3DMoveAlongWaypoints>().GetComponent<EnemyScript>();
		bullet.SendMessage("OnTriggerEnter", walker.collider);
		EnemyScript.OnEnemyKilled -= killed;
		Assert.False(walker.IsAlive);
		Assert.Equal((true, false, 1), (byPlayer, Constants.IsKilledByPlayer, RENDALOR.g_enemyUnitsRemaining));
		Host.Frame();
		// The bullet that hit is gone one frame later.
		Assert.Null(Object.FindObjectOfType<Bullet>());

		Input.SetAxisRaw("Mouse Y", 10);
		Host.Run(1);
		// Holding Mouse Y at 10 for a second drives the pitch to its limit. eulerAngles wraps into
		// 0 to 360, so 270 is -90 degrees, compared to whole degrees.
		Assert.Equal(270f, handler.player.controlScript.transform.localRotation.eulerAngles.x, 0);
	}

	[Fact]
	public void JoystickTouchAndLiftSetTheAnimatorState()
	{
		var control = Scenes.Add<PlayerControl2>("Player", null);
		control.playerAnimator = control.gameObject.AddComponent<Animator>();
		control.MovementJoystick = Scenes.Add<CNAbstractController>("Joystick", null);
		Host.Frame();
		Input.SetMouseButton(0, true);
		Host.Frame();
		// A held mouse button counts as a joystick touch: State is 1 while the button is held and
		// 0 one frame after release.
		Assert.Equal(1, control.playerAnimator.GetInteger("State"));
		Input.SetMouseButton(0, false);
		Host.Frame();
		Assert.Equal(0, control.playerAnimator.GetInteger("State"));
	}

	[Fact]
	public void PlayerLosKeepsFarSpawnPointsInView()
	{
		Scenes.Gameplay();
		PlayerLOS los = Object.FindObjectOfType<PlayerLOS>();
		EnemySpawner spawner = Object.FindObjectOfType<EnemySpawner>();
		Collider far = Scenes.Add<Collider>("Far", null), near = Scenes.Add<Collider>("Near", null);
		far.gameObject.AddComponent<SpawnPoints>();
		near.gameObject.AddComponent<SpawnPoints>();
		far.transform.position = new Vector3(0, 0, 20);
		near.transform.position = new Vector3(0, 0, 5);
		los.SendMessage("OnTriggerEnter", far);
		// Before the first frame the trigger adds nothing.
		Assert.Empty(spawner._SpawnPoints);
		Host.Frame();
		los.SendMessage("OnTriggerEnter", far);
		los.SendMessage("OnTriggerEnter", far);
		los.SendMessage("OnTriggerEnter", near);
		// The same collider entering repeatedly is listed once. The point at z 5 is not added,
		// while the one at z 20 is.
		Assert.Equal(new[] { far }, spawner._SpawnPoints);
		los.SendMessage("OnTriggerExit", far);
		Assert.Empty(spawner._SpawnPoints);
	}

	[Fact]
	public void SceneDressingTintsTheSkyPlaysMusicAndPlacesTheShell()
	{
		Light sun = Scenes.Add<Light>("DirectionalLightForIllumination", null);
		var cycle = Scenes.Add<Sniper3DDayNightCycle>("Sky", null);
		Color dusk = new Color(0.8f, 0.4f, 0.2f), night = new Color(0.1f, 0.1f, 0.3f);
		cycle.skyColor = cycle.lightColor = dusk;
		AudioSource music = Scenes.Add<AudioSource>("Music", null);
		music.gameObject.AddComponent<Sniper3DGameplayMusic>();
		var emitPoint = Scenes.Add<Sniper3DCannonEmitPoint>("Cannon", null);
		emitPoint.transform.position = new Vector3(1, 2, 3);
		emitPoint.BulletShell = new GameObject("Shell").transform;
		Host.Frame();
		// After one frame the sky tint and ambient light take the dusk colour while the sun stays
		// white. The shell sits at the emit point's z.
		Assert.Equal((dusk, dusk, Color.white), (RenderSettings.skybox.GetColor("_Tint"), RenderSettings.ambientLight, sun.color));
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal(3f, emitPoint.BulletShell.position.z);

		cycle.editorTestMode = true;
		cycle.lightColor = night;
		emitPoint.transform.position = new Vector3(4, 5, 6);
		emitPoint.SetCannonEmitPoint();
		Host.Frame();
		// With editorTestMode on, the new lightColor reaches the ambient light and the sun on the
		// next frame.
		Assert.Equal((night, night), (RenderSettings.ambientLight, sun.color));
		Assert.Equal(6f, emitPoint.BulletShell.position.z);
	}
}
