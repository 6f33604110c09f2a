// The start: hosts the game's scenes on the engine stand-in, touches a level card and plays that level.
using System;
using System.Linq;
using RenleRa.Json.Examples;
using UnityEngine;

new JNSimpleObjectSample().Sample();
new JNBsonSample().Sample();

int level = args.Length > 0 ? int.Parse(args[0]) : 1;
Host.LoadScene = name => Scenes.Gameplay();
Sniper3DLevelManager manager = Scenes.LevelSelect();
Host.Frame();
Sniper3DLevelWindow[] cards = manager.GetComponentsInChildren<Sniper3DLevelWindow>();
foreach (Sniper3DLevelWindow card in cards)
	Console.WriteLine($"Card {card.LevelID + 1}: {card.Title1.text}, cash {card.Cash1.text}, {(card.IsActive ? "open" : "locked")}");

cards.First(card => card.LevelID == level - 1).SendMessage("OnLevelWindowClicked");
Console.WriteLine($"Selected level {Constants.Selected_Level}: {RENDALOR.currentLevelData.Name}");
Host.Frame();

HudScript hud = UnityEngine.Object.FindObjectOfType<HudScript>();
Host.Frame();
hud.SendMessage("OnBeginButtonPressed");
Input.SetMouseButton(0, true);
Host.Run(1);
Input.SetMouseButton(0, false);
UnityEngine.Object.FindObjectOfType<Bullet>().SendMessage("OnTriggerEnter", UnityEngine.Object.FindObjectOfType<Sniper3DMoveAlongWaypoints>().collider);
for (int frame = 0; frame < 20 * 60 && !hud.LevelCompletePanel.gameObject.activeSelf && !hud.LevelFailedPanel.gameObject.activeSelf; frame++)
	Host.Frame();

Console.WriteLine(hud.LevelCompletePanel.gameObject.activeSelf ? "Level complete"
	: hud.LevelFailedPanel.gameObject.activeSelf ? "Level failed: " + hud.FailReasonText.text : "Level still running");
Console.WriteLine($"Cash: {ServerPreference.GetCash()}, level number: {PreferenceManager.getLevelNumber()}");
