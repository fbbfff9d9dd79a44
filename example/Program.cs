// Does Unity's part: opens a level as its scene would, runs it 70 s and prints the HUD every 10 s.
using System;
using UnityEngine;
using UnityEngine.UI;

// The scene is loaded first because loading clears every object and pending call, so the player,
// jet and props below are made afterwards to belong to this scene. With no argument, Level1 is
// opened.
GameManager manager = Level.Open(args.Length > 0 ? args[0] : "Level1");
GameObject player = new GameObject("FPS Player") { tag = "Player" };
// The SphereCollider lets the stub's Physics.Raycast hit the player. At z 385 the player is 55
// units from the spawn point and pointer at z 440.
player.AddComponent<SphereCollider>().transform.position = new Vector3(0, 0, 385);
FlyJet jet = new GameObject("Jet").AddComponent<FlyJet>();
(jet.player, jet.dodge, jet.load) = (player.transform, new Vector3(0, 0, 10), manager.loading);
new GameObject("EnemySpawnPoint").AddComponent<EnemySpawnPoint>().transform.position = new Vector3(0, 0, 440);
GameObject pointer = new GameObject("EnemyPointer");
pointer.AddComponent<SpriteRenderer>();
pointer.AddComponent<EnemyPointer>().transform.position = new Vector3(0, 2, 440);
Explosivebarrel barrel = new GameObject("ExplosiveBarrel").AddComponent<Explosivebarrel>();
(barrel.oilExplosion, barrel.time) = (new GameObject("OilExplosion"), 5);

// Fifty frames of 0.02 s make a second, so 3500 frames cover 70 s. Every 500th frame prints, and
// frame / 50 turns frame 500 into 10 s.
for (int frame = 1; frame <= 70 * 50; frame++)
{
	Application.Frame(0.02f);
	if (frame % (10 * 50) == 0)
		Console.WriteLine($"{frame / 50} s: {manager.levelText.text}  Target: {manager.targetText.text}  Score: {manager.scoreText.text}  Headshots: {manager.headshotText.text}");
}

// The build's scenes, and what a level's scene holds for the managers.
public static class Level
{
	/// <summary>
	/// List order gives the build indices, from Menu at 0 to Level4 at 6.
	/// </summary>
	static Level() => Application.scenes.AddRange(new[] { "Menu", "Level1", "Level1Outro", "Level2Intro", "Level2", "Level3", "Level4" });

	public static GameManager Open(string name)
	{
		Application.LoadLevel(name);
		new GameObject("AdsManager").AddComponent<AdsManager>();
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		(manager.levelText, manager.targetText, manager.scoreText, manager.headshotText) = (new Text(), new Text(), new Text(), new Text());
		(manager.healthSlider, manager.targetSlider, manager.health) = (new Slider(), new Slider(), 100);
		foreach (GameObject dialog in new[] { manager.pauseDialog = new GameObject("Pause"), manager.completeDialog = new GameObject("Complete"), manager.failDialog = new GameObject("Fail"), manager.loading = new GameObject("Loading") })
			dialog.SetActive(false);
		return manager;
	}
}
