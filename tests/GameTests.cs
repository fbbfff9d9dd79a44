/*
 * Drives the game scripts through the Unity and ad stubs: each test opens a level, steps 0.02 s
 * frames and checks HUD text, dialog flags, saved prefs, the loaded scene, or how often an ad's
 * name was logged. Level.Open clears objects and timed calls, but Time.time, PlayerPrefs and the
 * ad stubs' static fields carry over between tests, hence the Chartboost reset here.
 */
using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class GameTests
{
	readonly StringWriter log = new();

	public GameTests()
	{
		// Debug.Log writes to Console, so redirecting it lets Shown count the ads and scene loads
		// logged during this test only.
		Console.SetOut(log);
		Chartboost.cached = false;
	}

	static void Run(float seconds)
	{
		// Seconds are rounded to frames at 50 per second, so 0.02 gives 1 frame and 1.9 gives 95.
		for (int frame = 0; frame < Math.Round(seconds * 50); frame++)
			Application.Frame(0.02f);
	}

	/// <summary>
	/// Counts occurrences of the name: a log holding AdMob twice splits into 3 pieces, giving 2.
	/// </summary>
	int Shown(string ad) => log.ToString().Split(ad).Length - 1;

	[Fact]
	public void AdsLoadAtStartAndShowOnRequest_ChartboostOnlyWhenCached()
	{
		Level.Open("Level1");
		AdsManager ads = GameObject.Find("AdsManager").GetComponent<AdsManager>();
		ads.showChartboostInters();
		Assert.Equal(0, Shown("Chartboost"));
		Run(0.02f);
		ads.ShowAdMobIntertitial();
		// The AdMob stub clears its loaded flag on Show, so the expected count of 2 needs a reload
		// between these two calls.
		ads.ShowAdMobIntertitial();
		ads.showChartboostInters();
		ads.showAdcolonyVideoAd();
		Assert.Equal(new[] { 2, 1, 1 }, new[] { Shown("AdMob"), Shown("Chartboost"), Shown("AdColony") });
	}

	[Fact]
	public void HudShowsLevelTargetScoreHeadshotsAndEasesSliders()
	{
		GameManager manager = Level.Open("Level3");
		Run(0.02f);
		(manager.achievedTarget, manager.score, manager.headShots, manager.health) = (7, 5, 2, 80);
		Run(0.02f);
		// Level3 is build index 5, and 7 of its target of 20 is 35%.
		Assert.Equal(new[] { "Level: 5", "35%", "5", "2" }, new[] { manager.levelText.text, manager.targetText.text, manager.scoreText.text, manager.headshotText.text });
		Assert.Equal(32, manager.healthSlider.value, 3);
		Assert.Equal(3.5, manager.targetSlider.value, 3);
	}

	[Theory]
	[InlineData("Level1", 10, 1, "Level1Outro")]
	[InlineData("Level2", 10, 4, "Level2")]
	[InlineData("Level3", 20, 5, "Level3")]
	[InlineData("Level4", 30, 6, "Level4")]
	public void CompletionAtTheLevelsTargetPlaysVideoSavesIndexAndMovesOnTwoSecondsLater(string level, float target, int index, string scene)
	{
		GameManager manager = Level.Open(level);
		manager.achievedTarget = target;
		// Completion is expected at about 2 s. By 2.1 s the video has played and the build index
		// is saved. Only Level1 moves on to its outro instead of showing the complete dialog.
		Run(1.9f);
		Assert.Equal(0, Shown("AdColony"));
		Run(0.2f);
		Assert.Equal(index, PlayerPrefs.GetInt("LevelCompleted"));
		Assert.Equal(target, manager.totalTarget);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(level != "Level1", manager.completeDialog.activeSelf);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DeathFailsTwoSecondsLaterUnlessTheTargetIsReachedInTheSameFrame(bool reached)
	{
		GameManager manager = Level.Open("Level2");
		(manager.isDead, manager.achievedTarget) = (true, reached ? 10 : 0);
		Run(1.9f);
		Assert.False(manager.failDialog.activeSelf);
		Run(3);
		Assert.Equal(!reached, manager.failDialog.activeSelf);
		Assert.Equal(reached, manager.completeDialog.activeSelf);
		Assert.Equal(new[] { reached ? 1 : 0, reached ? 0 : 1 }, new[] { Shown("AdColony"), Shown("Chartboost") });
	}

	[Fact]
	public void PauseShowsAdMobAndHoldsTimeAndTimedAdsUntilResume()
	{
		GameManager manager = Level.Open("Level1");
		Run(1);
		manager.Pause();
		Assert.True(manager.pauseDialog.activeSelf);
		Assert.Equal(1, Shown("AdMob"));
		// 41 s of frames pass the 30 s mark, yet no Chartboost is expected while paused. 30 s more
		// after resuming brings game time to 31 s.
		Run(40);
		Assert.Equal(0, Shown("Chartboost"));
		manager.Resume();
		Assert.False(manager.pauseDialog.activeSelf);
		Run(30);
		Assert.Equal(1, Shown("Chartboost"));
	}

	[Theory]
	[InlineData("Restart", "Level2")]
	[InlineData("Quit", "Menu")]
	[InlineData("Next", "Level3")]
	[InlineData("Skip", "Level3")]
	public void ButtonsShowLoadingAndLoadTheirScene(string button, string scene)
	{
		GameManager manager = Level.Open("Level2");
		Run(0.02f);
		// The handler is called by its name. The log must end with that scene's load, so the load
		// happens within the call.
		typeof(GameManager).GetMethod(button).Invoke(manager, null);
		Assert.True(manager.loading.activeSelf);
		Assert.EndsWith("Scene loaded: " + scene, log.ToString().Trim());
	}

	[Fact]
	public void TimedAdsShowChartboostFrom30AndAdColonyFrom60EveryMinute()
	{
		Level.Open("Level1");
		// Chartboost falls due at 30 and 90 s and AdColony at 60 and 120 s, so each has 1 by 60.1
		// s and 2 by 120.1 s.
		Run(29.9f);
		Assert.Equal(0, Shown("Chartboost"));
		Run(30.2f);
		Assert.Equal(new[] { 1, 1 }, new[] { Shown("Chartboost"), Shown("AdColony") });
		Run(60);
		Assert.Equal(new[] { 2, 2 }, new[] { Shown("Chartboost"), Shown("AdColony") });
	}

	[Fact]
	public void JetMovesByArrowsWithinTheBand_BothCancel_CompleteLoadsIntro()
	{
		GameManager manager = Level.Open("Level1");
		Transform player = new GameObject("FPS Player").transform;
		player.position = new Vector3(0, 0, 385);
		FlyJet jet = new GameObject("Jet").AddComponent<FlyJet>();
		(jet.player, jet.dodge, jet.load) = (player, new Vector3(0, 0, 10), manager.loading);
		Input.Press(KeyCode.RightArrow);
		Run(1);
		Assert.InRange(player.position.z, 394.9f, 395.1f);
		Run(1);
		Input.Press(KeyCode.LeftArrow);
		Run(1);
		Assert.InRange(player.position.z, 400, 400.2f);
		Input.Release(KeyCode.RightArrow);
		Run(4);
		Assert.InRange(player.position.z, 369.8f, 370);
		jet.Complete();
		Assert.True(manager.loading.activeSelf);
		Assert.Equal("Level2Intro", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(20, false, false)]
	[InlineData(5, true, false)]
	[InlineData(50, false, true)]
	[InlineData(20, true, true)]
	public void PointerHidesWhenPlayerSeenWithin30OrNearerThan10(float distance, bool blocked, bool shown)
	{
		Level.Open("Level1");
		GameObject player = new GameObject("FPS Player") { tag = "Player" };
		player.AddComponent<SphereCollider>().transform.position = new Vector3(distance, 0, 0);
		if (blocked)
			new GameObject("Wall").AddComponent<SphereCollider>().transform.position = new Vector3(distance / 2, 0, 0);
		GameObject pointer = new GameObject("EnemyPointer");
		SpriteRenderer sprite = pointer.AddComponent<SpriteRenderer>();
		// Starting from the opposite state proves the pointer itself set it during its one frame.
		sprite.enabled = !shown;
		pointer.AddComponent<EnemyPointer>();
		Run(0.02f);
		Assert.Equal(shown, sprite.enabled);
		Assert.Equal(distance * 0.02f, pointer.transform.localScale.x, 4);
		Assert.Equal(new Vector3(distance, 0, 0), pointer.transform.rotation.forward);
		Assert.Equal(MathF.Sin(Time.time * 3), sprite.color.a, 4);
	}

	[Fact]
	public void SpawnPointSpawnsEnemyNamedEnemyAtItsPosition()
	{
		Level.Open("Level1");
		new GameObject("EnemySpawnPoint").AddComponent<EnemySpawnPoint>().transform.position = new Vector3(1, 2, 3);
		Run(0.02f);
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Enemy").transform.position);
	}

	[Fact]
	public void BarrelExplodesAtItsSpotAfterItsTimeAndNotBefore()
	{
		Level.Open("Level1");
		Explosivebarrel barrel = new GameObject("Barrel").AddComponent<Explosivebarrel>();
		(barrel.time, barrel.oilExplosion) = (1, new GameObject("Oil"));
		barrel.transform.position = new Vector3(4, 0, 0);
		Run(0.9f);
		// The stub's Instantiate appends (Clone) to the name, so this finds only the explosion
		// copy.
		Assert.Null(GameObject.Find("Oil(Clone)"));
		Run(0.2f);
		Assert.Equal(new Vector3(4, 0, 0), GameObject.Find("Oil(Clone)").transform.position);
		Assert.False(barrel.gameObject.activeSelf);
	}

	[Fact]
	public void WaveIsCompleteOnlyWhenItsLastEnemyIsRemoved()
	{
		EnemyWave wave = new EnemyWave();
		// A wave with no enemies already counts as complete.
		Assert.True(wave.waveComplete());
		GameObject first = new GameObject("Enemy"), second = new GameObject("Enemy");
		wave.EnemyList.AddRange(new[] { first, second });
		wave.RemoveEnemyFromWave(first);
		Assert.False(wave.waveComplete());
		wave.RemoveEnemyFromWave(second);
		Assert.True(wave.waveComplete());
	}
}
