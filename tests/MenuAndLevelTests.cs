/*
 * Covers the level-select screen and the rules that end a level. Level-select tests read the cards
 * under Sniper3DLevelManager, the scroll of its ContentWindow and the Constants a card click
 * fills, with Host.LoadScene swapped to record the scene requested. Gameplay tests start from
 * Play, press Begin through the HUD, kill or fail, and run time until the complete or failed panel
 * shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuAndLevelTests : SceneTest
{
	[Fact]
	public void LevelSelectLocksByXpFillsTheCardsAndScrolls()
	{
		Sniper3DLevelManager manager = Scenes.LevelSelect();
		Host.Frame();
		Sniper3DLevelWindow[] cards = manager.GetComponentsInChildren<Sniper3DLevelWindow>();
		// With no saved progress only the first of four cards is unlocked, and the list starts
		// unscrolled.
		Assert.Equal(new[] { true, false, false, false }, cards.Select(card => card.IsActive));
		Assert.Equal(0f, manager.ContentWindow.localPosition.x);

		Host.Clear();
		PreferenceManager.setLevelNumber(1);
		ServerPreference.SetXP(500);
		manager = Scenes.LevelSelect();
		Host.Frame();
		cards = manager.GetComponentsInChildren<Sniper3DLevelWindow>();
		// At saved level 1 with 500 XP the cards read levels 1 to 3, and the third is unlocked.
		Assert.Equal(new[] { 1, 2, 3 }, cards.Select(card => card.LevelID));
		Assert.Equal(("Old Town", "400", "4", true), (cards[2].Title1.text, cards[2].Cash2.text, cards[2].Energy1.text, cards[2].IsActive));
		Assert.Equal("Hold the\nsquare until\nhelp arrives", cards[2].LevelMessage1.text);
		// Words wrap to lines of at most 5 characters, and a longer word takes a line to itself.
		// Adding " extraordinarily" to "a" would overflow, so each word gets its own line.
		Assert.Equal("a\nextraordinarily\nlong", Constants.ResolveTextSize("a extraordinarily long", 5));
		Assert.Equal(-500f, manager.ContentWindow.localPosition.x);
		manager.ScrollToCurrent();
		manager.ScrollToCurrent();
		// Loading scrolls to the saved level at x -500. Two calls to ScrollToCurrent leave it at
		// -300.
		Assert.Equal(-300f, manager.ContentWindow.localPosition.x);

		Constants.EventFlowString2 = ":Missions2";
		manager.AvoidLockedLevelShow();
		Assert.Equal(":Missions2", Constants.EventFlowString2);
		Constants.EventFlowString2 = ":Missions3";
		manager.AvoidLockedLevelShow();
		// AvoidLockedLevelShow leaves the :Missions2 flow alone but appends :Play to :Missions3.
		Assert.Equal(":Missions3:Play", Constants.EventFlowString2);
	}

	[Fact]
	public void TouchingACardSelectsItsLevelAndLoadsGameplay()
	{
		string loaded = null;
		Host.LoadScene = name => loaded = name;
		Sniper3DLevelManager manager = Scenes.LevelSelect();
		Host.Frame();
		// Set so the card click can be seen clearing it.
		RENDALOR.gameplayOver = true;
		manager.GetComponentsInChildren<Sniper3DLevelWindow>()[2].SendMessage("OnLevelWindowClicked");
		// Clicking the third card copies its level, reward, message, XP and sniper flag into
		// Constants.
		Assert.Equal((3, 300, "Keep the civilians safe on the docks", 250, true),
			(Constants.Selected_Level, Constants.CashReward, Constants.Level_Message, Constants.Level_XP, Constants.CurrentLevelRequiresSniper));
		Assert.Equal("Harbour", RENDALOR.currentLevelData.Name);
		Assert.False(RENDALOR.gameplayOver);
		LevelDataLoader loader = Object.FindObjectOfType<LevelDataLoader>();
		Host.Frame();
		Assert.Equal("Gameplay", loaded);
		Assert.Null(Object.FindObjectOfType<Sniper3DLevelManager>());
		// One frame later Gameplay loads and the level manager is gone. The same LevelDataLoader
		// survives and is still the instance.
		Assert.Same(loader, Object.FindObjectOfType<LevelDataLoader>());
		Assert.Same(loader, LevelDataLoader.Instance);

		manager = Scenes.LevelSelect();
		Host.Frame();
		manager.SendMessage("OnPlayButtonPressed");
		// With no saved progress, the play button chooses level 1, the tutorial.
		Assert.Equal((1, "Tutorial"), (Constants.Selected_Level, RENDALOR.currentLevelData.Name));
	}

	/// <summary>
	/// Picks level 2 with a 200 cash reward and runs the first frame.
	/// </summary>
	static Sniper3DEnemyHandler Play()
	{
		Constants.Selected_Level = 2;
		Constants.CashReward = 200;
		Sniper3DEnemyHandler handler = Scenes.Gameplay();
		Host.Frame();
		return handler;
	}

	static EnemyScript[] Enemies() => Object.FindObjectOfType<EnemySpawner>().GetComponentsInChildren<EnemyScript>();

	[Fact]
	public void KillingEveryEnemyCompletesTheLevelAndPaysTheReward()
	{
		Sniper3DEnemyHandler handler = Play();
		Assert.Equal(2, RENDALOR.g_enemyUnitsRemaining);
		Host.Run(10);
		// Ten seconds pass before Begin and leave the enemies alive.
		Assert.True(Enemies()[1].IsAlive);

		handler.hud.SendMessage("OnBeginButtonPressed");
		Enemies()[0].setDamage(100, Vector3.zero);
		Host.Run(5.1f);
		// After the first enemy is shot, the second is gone by 5.1 s, but the complete panel
		// appears only within the next 3 s.
		Assert.Equal(0, RENDALOR.g_enemyUnitsRemaining);
		Assert.False(handler.hud.LevelCompletePanel.gameObject.activeSelf);
		Host.Run(3);
		Assert.True(handler.hud.LevelCompletePanel.gameObject.activeSelf);
		Assert.False(handler.hud.LevelFailedPanel.gameObject.activeSelf);
		Assert.False(handler.player.guns[0].gameObject.activeSelf);
		Assert.False(handler.player.controlScript.enabled);
		// Cash is the 200 default plus the 200 reward, and the saved level moves up to 2.
		Assert.Equal((400, 2), (ServerPreference.GetCash(), PreferenceManager.getLevelNumber()));
		Assert.True(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial());
	}

	[Theory]
	[InlineData("timer", "The zombies got through")]
	[InlineData("civilian", "You killed a Civillian")]
	[InlineData("cop", "You killed a Cop")]
	[InlineData("civilian by enemy", "The zombies got through")]
	[InlineData("external", "The zombies got through")]
	public void LevelFailsWithItsReason(string cause, string reason)
	{
		Sniper3DEnemyHandler handler = Play();
		EnemyScript victim = Enemies()[0];
		// Every cause that starts with c makes the victim a civilian, including cop, which is
		// both.
		victim.isCivilian = cause.StartsWith("c");
		victim.isCop = cause == "cop";
		// Only the timer case runs a timed level. Its duration is 2 s, and 2.1 s is run below.
		handler.isTimed = cause == "timer";
		handler.levelDuration = 2;
		handler.hud.SendMessage("OnBeginButtonPressed");
		if (cause == "external")
			handler.GameOverExternalInterface();
		else if (cause == "civilian by enemy")
			victim.setDamage(1000, Vector3.zero);
		else if (cause != "timer")
			handler.player.controlScript.bulletPrefab.Spawn(Vector3.zero, Quaternion.identity).SendMessage("OnTriggerEnter", victim.collider);
		Host.Run(2.1f);
		Assert.True(handler.player.health <= 0);
		Assert.True(handler.hud.LevelFailedPanel.gameObject.activeSelf);
		Assert.False(handler.hud.LevelCompletePanel.gameObject.activeSelf);
		Assert.Equal(reason, handler.hud.FailReasonText.text);
	}

	[Fact]
	public void DestinationModeCompletesOnlyByGameOver()
	{
		Sniper3DEnemyHandler handler = Scenes.Gameplay();
		// Set before the first frame.
		Object.FindObjectOfType<EnemySpawner>()._GameMode = EnemySpawner.GameMode.Destination;
		Host.Frame();
		handler.hud.SendMessage("OnBeginButtonPressed");
		foreach (EnemyScript enemy in Enemies())
			enemy.setDamage(100, Vector3.zero);
		Host.Run(4);
		Assert.False(handler.hud.LevelCompletePanel.gameObject.activeSelf);
		handler.GameOver();
		Host.Run(3.1f);
		// In Destination mode, killing every enemy does not complete the level. Only GameOver
		// does, about 3 s later.
		Assert.True(handler.hud.LevelCompletePanel.gameObject.activeSelf);
	}

	[Fact]
	public void TutorialMarkerForcesAimUntilTheArrowsEnemyDies()
	{
		Scenes.Gameplay();
		var tutorial = Scenes.Add<Sniper3DGameplayTutorialManager>("Tutorial", null);
		tutorial.Arrow = Scenes.Add<Sniper3DTutorialArrowScript>("Arrow", null);
		tutorial.Arrow.enemy = Enemies()[0];
		Host.Frame();
		Assert.False(tutorial.Arrow.gameObject.activeSelf);
		var marker = Scenes.Add<Collider>("Marker", null);
		marker.tag = "TutorialMarker";
		Object.FindObjectOfType<PlayerLOS>().SendMessage("OnTriggerEnter", marker);
		Host.Frame();
		// The marker entering the player's line of sight shows the arrow. Killing the arrow's
		// enemy hides it by the next frame.
		Assert.True(tutorial.Arrow.gameObject.activeSelf);
		tutorial.Arrow.enemy.setDamage(100, Vector3.zero);
		Host.Frame();
		Assert.False(tutorial.Arrow.gameObject.activeSelf);
	}
}
