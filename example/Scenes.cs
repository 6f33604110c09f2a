using UnityEngine;

// The engine's host part: the scenes that the Unity editor would hold, built in code.
public static class Scenes
{
	public static T Add<T>(string name, Transform parent) where T : Component => Empty(name, parent).gameObject.AddComponent<T>();

	static Transform Empty(string name, Transform parent, bool active = true)
	{
		var gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		gameObject.SetActive(active);
		return gameObject.transform;
	}

	static Sniper3DLevelData Level(string title, string message, int cash, int energy, int minimumXP) =>
		new Sniper3DLevelData { Title = title, Message1 = message, Message2 = "", CashCost = cash, EnergyCost = energy, MinimumXP = minimumXP };

	// One card a level of Resources/LevelData.xml; card 0 is the tutorial.
	public static Sniper3DLevelManager LevelSelect()
	{
		var info = Add<Sniper3DLevelInfo>("LevelInfo", null);
		info._LevelData = new[] {
			Level("Tutorial", "Learn to aim and fire", 100, 1, 0),
			Level("Rooftops", "Stop the climbers before they reach the roof", 200, 2, 100),
			Level("Harbour", "Keep the civilians safe on the docks", 300, 3, 250),
			Level("Old Town", "Hold the square until help arrives", 400, 4, 500) };
		var manager = Add<Sniper3DLevelManager>("LevelManager", null);
		manager._LevelInfo = info;
		manager.ContentWindow = Empty("ContentWindow", manager.transform);
		for (int i = 0; i < info._LevelData.Length; i++)
		{
			var card = Add<Sniper3DLevelWindow>("Card" + i, manager.ContentWindow);
			card.LevelID = i;
			card.ActiveWindow = Empty("Active", card.transform);
			card.InActiveWindow = Empty("Inactive", card.transform);
			card.Cash1 = Add<TextMesh>("Cash", card.ActiveWindow);
			card.Energy1 = Add<TextMesh>("Energy", card.ActiveWindow);
			card.LevelMessage1 = Add<TextMesh>("Message", card.ActiveWindow);
			card.Title1 = Add<TextMesh>("Title", card.ActiveWindow);
			card.Cash2 = Add<TextMesh>("Cash", card.InActiveWindow);
			card.Energy2 = Add<TextMesh>("Energy", card.InActiveWindow);
			card.LevelMessage2 = Add<TextMesh>("Message", card.InActiveWindow);
			card.Title2 = Add<TextMesh>("Title", card.InActiveWindow);
		}
		Add<MainMenu>("MainMenu", null);
		return manager;
	}

	// The "Gameplay" scene: the player with a camera that fires, the HUD, the enemy handler, and a spawner
	// (Infinite) with a walking enemy and one that dies by itself.
	public static Sniper3DEnemyHandler Gameplay()
	{
		var hud = Add<HudScript>("HUD", null);
		hud.FailReasonText = Add<TextMesh>("FailReason", hud.transform);
		hud.LevelCompletePanel = Empty("LevelComplete", hud.transform, false);
		hud.LevelFailedPanel = Empty("LevelFailed", hud.transform, false);
		var player = Add<PlayerScript>("Player", null);
		player.hud = hud;
		player.guns = new[] { Empty("Gun", player.transform) };
		player.gameObject.AddComponent<PlayerLOS>();
		player.controlScript = Add<SimpleSmoothMouseLook>("Camera", player.transform);
		player.controlScript.bulletPrefab = Add<Bullet>("Bullet", null);
		player.controlScript.bulletPrefab.gameObject.SetActive(false);
		var handler = Add<Sniper3DEnemyHandler>("EnemyHandler", null);
		handler.player = player;
		handler.hud = hud;
		handler.FailureMessage = "The zombies got through";
		var spawner = Add<EnemySpawner>("EnemySpawner", null);
		var walker = Enemy("Walker", spawner.transform, new Vector3(0, 0, 40));
		walker.gameObject.AddComponent<NavMeshAgent>();
		var walk = walker.gameObject.AddComponent<Sniper3DMoveAlongWaypoints>();
		walk.WayPointInfo = Empty("WayPoints", null);
		Empty("Point1", walk.WayPointInfo).position = new Vector3(0, 0, 30);
		Empty("Point2", walk.WayPointInfo).position = new Vector3(0, 0, 20);
		walk.ThresholdDistance = 1;
		Enemy("Runner", spawner.transform, new Vector3(10, 0, 40)).gameObject.AddComponent<Sniper3DAutoDieScript>().DieAfterSeconds = 5;
		Add<AudioSource>("Music", null).gameObject.AddComponent<Sniper3DGameplayMusic>();
		return handler;
	}

	public static EnemyScript Enemy(string name, Transform spawner, Vector3 position)
	{
		var enemy = Add<EnemyScript>(name, spawner);
		enemy.transform.position = position;
		enemy.gameObject.AddComponent<EnemySpecifications>();
		enemy.gameObject.AddComponent<CapsuleCollider>();
		return enemy;
	}
}
